using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace ICE.Tests
{
    [Collection("site")]
    public class GenerateICEDataTests
    {
        private static readonly XNamespace Data = SiteFixture.Data;
        private const string P1 = "Person|4bbd1571-4031-4223-9fa5-de2ed7821aa9";
        private readonly SiteFixture site;

        public GenerateICEDataTests(SiteFixture site)
        {
            this.site = site;
        }

        [Fact]
        public void PersonGraphHoldsTheCompaniesAndOneLinkEach()
        {
            XElement root = site.Get("GenerateICEData.aspx?id=" + P1).Root;

            Assert.Equal(Data + "iceData", root.Name);
            XElement current = root.Element(Data + "currentNode");
            Assert.Equal("P1", current.Element(Data + "node").Element(Data + "title").Value);
            string[] neighbours = root.Element(Data + "neighbors").Elements(Data + "node").Select(n => (string)n.Attribute("id")).ToArray();
            Assert.Equal(new[] { "Company|475d90f4-6acd-42d8-9ca7-d5df7c867b1f", "Company|e25a9885-9c91-4b31-b7b2-b5129574969c" }, neighbours);
            Assert.Equal(neighbours, current.Elements(Data + "link").Select(l => (string)l.Attribute("to")));
            Assert.All(current.Elements(Data + "link"), l => Assert.Equal(P1, (string)l.Attribute("from")));
        }

        [Fact]
        public void CompanyGraphIsReachedThroughItsUrlInAPersonGraph()
        {
            XElement company = site.Get("GenerateICEData.aspx?id=" + P1).Root
                .Element(Data + "neighbors").Elements(Data + "node").First();

            XElement root = site.Get(company.Element(Data + "url").Value).Root;

            XElement current = root.Element(Data + "currentNode");
            Assert.Equal("XYZ", current.Element(Data + "node").Element(Data + "title").Value);
            Assert.Equal(new[] { "P1", "P2" }, root.Element(Data + "neighbors").Elements(Data + "node").Select(n => n.Element(Data + "title").Value));
            Assert.All(current.Elements(Data + "link"), l => Assert.Equal(company.Attribute("id").Value, (string)l.Attribute("to")));
        }

        [Theory]
        [InlineData("")]
        [InlineData("?id=Person")]
        [InlineData("?id=Person|00000000-4031-4223-9fa5-de2ed7821aa9")]
        public void ABadIdAnswersAnErrorElement(string query)
        {
            XElement root = site.Get("GenerateICEData.aspx" + query).Root;

            Assert.Equal("error", root.Name.LocalName);
            Assert.NotEmpty(root.Value);
        }

        [Fact]
        public void AnIdOfAnotherKindAnswersAnEmptyGraph()
        {
            XElement root = site.Get("GenerateICEData.aspx?id=Idea|4bbd1571-4031-4223-9fa5-de2ed7821aa9").Root;

            Assert.Equal(Data + "iceData", root.Name);
            Assert.Empty(root.Elements());
        }
    }
}
