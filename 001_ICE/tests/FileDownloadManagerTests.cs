using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Xml.Linq;
using Xunit;

namespace ICE.Tests
{
    [Collection("site")]
    public class FileDownloadManagerTests
    {
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(30);
        private readonly SiteFixture site;
        private readonly string personGraph;

        public FileDownloadManagerTests(SiteFixture site)
        {
            this.site = site;
            personGraph = site.BaseUrl + "GenerateICEData.aspx?id=Person|4bbd1571-4031-4223-9fa5-de2ed7821aa9";
        }

        [Fact]
        public void InitFilesEndInAllInitFileLoaded()
        {
            string settings = Path.GetTempFileName();
            File.WriteAllText(settings, "<iceSettings><style id=\"company\" /></iceSettings>");
            ExternalAssemblyManager assemblies = new ExternalAssemblyManager();
            FileDownloadManager manager = new FileDownloadManager(assemblies);
            List<XDocument> relations = null, styles = null;
            ManualResetEvent loaded = new ManualResetEvent(false);
            manager.AllInitFileLoaded += (r, s) => { relations = r; styles = s; loaded.Set(); };
            string failure = null;
            manager.InitFileLoadingFailded += (uri, e) => { failure = uri + ": " + e.Message; loaded.Set(); };

            manager.AddToInitFileList(new Uri(settings).AbsoluteUri);
            manager.AddToInitFileList(personGraph);
            manager.AddToInitFileList(new Uri(typeof(AZ_Character).Assembly.Location).AbsoluteUri);
            manager.StartLoadingInitFile();

            Assert.True(loaded.WaitOne(Timeout));
            Assert.Null(failure);
            Assert.Equal("iceData", Assert.Single(relations).Root.Name.LocalName);
            Assert.Equal("iceSettings", Assert.Single(styles).Root.Name.LocalName);
            Assert.Equal("ICE", Assert.Single(assemblies.Assemblies).GetName().Name);
            Assert.Equal(100, manager.InitDownloadStatusInPercent());
        }

        [Fact]
        public void ARuntimeGraphRaisesICEXmlRelationFileLoadedWithItsSelection()
        {
            FileDownloadManager manager = new FileDownloadManager(new ExternalAssemblyManager());
            XDocument graph = null;
            bool? selected = null;
            ManualResetEvent loaded = new ManualResetEvent(false);
            manager.ICEXmlRelationFileLoaded += (document, s) => { graph = document; selected = s; loaded.Set(); };

            manager.DownloadRuntimeFile(new Uri(personGraph), true, true);

            Assert.True(loaded.WaitOne(Timeout));
            Assert.Equal(SiteFixture.Data + "iceData", graph.Root.Name);
            Assert.True(selected);
        }

        [Theory]
        [InlineData("Default.aspx")]
        [InlineData("missing.xml")]
        public void ARuntimeFileThatIsNoICEXmlRaisesRuntimeFileLoadingFailed(string path)
        {
            FileDownloadManager manager = new FileDownloadManager(new ExternalAssemblyManager());
            Uri failed = null;
            ManualResetEvent done = new ManualResetEvent(false);
            manager.RuntimeFileLoadingFailed += (uri, e) => { failed = uri; done.Set(); };
            manager.ICEXmlRelationFileLoaded += (document, s) => done.Set();

            manager.DownloadRuntimeFile(new Uri(site.BaseUrl + path), false, true);

            Assert.True(done.WaitOne(Timeout));
            Assert.Equal(new Uri(site.BaseUrl + path), failed);

            // A retry of the same file, once the first try has ended, fails the same way.
            Assert.True(SpinWait.SpinUntil(() => !manager.GetReport().Contains(path), Timeout));
            failed = null;
            done.Reset();
            manager.DownloadRuntimeFile(new Uri(site.BaseUrl + path), false, true);
            Assert.True(done.WaitOne(Timeout));
            Assert.Equal(new Uri(site.BaseUrl + path), failed);
        }

        [Fact]
        public void AFailedInitFileRaisesInitFileLoadingFaildedWithoutARuntimeHandler()
        {
            FileDownloadManager manager = new FileDownloadManager(new ExternalAssemblyManager());
            string failed = null;
            ManualResetEvent done = new ManualResetEvent(false);
            manager.InitFileLoadingFailded += (uri, e) => { failed = uri; done.Set(); };

            manager.AddToInitFileList(site.BaseUrl + "missing.xml");
            manager.StartLoadingInitFile();

            Assert.True(done.WaitOne(Timeout));
            Assert.Equal(site.BaseUrl + "missing.xml", failed);
        }

        [Fact]
        public void AnInitFileThatIsNoUriRaisesInitFileLoadingFailded()
        {
            FileDownloadManager manager = new FileDownloadManager(new ExternalAssemblyManager());
            string failed = null;
            manager.InitFileLoadingFailded += (uri, e) => failed = uri;

            manager.AddToInitFileList("no uri");

            Assert.Equal("no uri", failed);
        }
    }
}
