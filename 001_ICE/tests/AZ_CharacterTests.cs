using Xunit;

namespace ICE.Tests
{
    public class AZ_CharacterTests
    {
        [Fact]
        public void TellsAVowelFromAConsonant()
        {
            Assert.True(AZ_Character.GetAZ_Character('e').IsVowel);
            Assert.False(AZ_Character.GetAZ_Character('K').IsVowel);
        }

        [Fact]
        public void NeighboursWrapAroundTheAlphabet()
        {
            Assert.Equal("Z", AZ_Character.GetAZ_Character('a').AZ_CharacterBefore.upperCase);
            Assert.Equal("a", AZ_Character.GetAZ_Character('z').AZ_CharacterAfter.lowerCase);
            Assert.Equal("n", AZ_Character.GetAZ_Character('M').AZ_CharacterAfter.lowerCase);
        }
    }
}
