/*
 * Holds one letter in both cases and steps cyclically through a–z, returning new instances from
 * the factory for neighbouring letters.
 */
using System;
using System.Web;

public class AZ_Character
{
    public string upperCase;
    public string lowerCase;
    public bool IsVowel
    {
        get
        {
            // W and Y are counted as vowels here.
            return upperCase.IndexOfAny("AEIOUWY".ToCharArray()) >= 0;
        }
    }

    public AZ_Character AZ_CharacterBefore
    {
        get
        {
            // Adding 25 mod 26 steps back one letter with wrap, so 'a' gives (0+25)%26=25, which
            // is 'z'.
            return GetAZ_Character((char)(((((lowerCase[0] - 97) + 25) % 26) + 97)));
        }
    }
    public AZ_Character AZ_CharacterAfter
    {
        get
        {
            // 'z' gives (25+1)%26=0, which is 'a'.
            return GetAZ_Character((char)((((lowerCase[0] - 97) + 1) % 26) + 97));
        }
    }
    public static AZ_Character GetAZ_Character(char OneCharacter)
    {
        AZ_Character OneAZ_Character = new AZ_Character();
        OneAZ_Character.lowerCase = OneCharacter.ToString().ToLowerInvariant();
        OneAZ_Character.upperCase = OneCharacter.ToString().ToUpperInvariant();
        return OneAZ_Character;
    }
}
