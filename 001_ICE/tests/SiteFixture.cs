using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using System.Xml.Linq;
using Xunit;

namespace ICE.Tests
{
    /// <summary>
    /// Starts the site with start-site.sh for the run, on the port of the setting ICE_TEST_PORT.
    /// </summary>
    public class SiteFixture : IDisposable
    {
        public static readonly XNamespace Data = "InformationConnectionsEngine.data";
        public readonly string BaseUrl;
        private readonly Process site;

        public SiteFixture()
        {
            string port = Environment.GetEnvironmentVariable("ICE_TEST_PORT") ?? "8390";
            BaseUrl = "http://127.0.0.1:" + port + "/";
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "start-site.sh")))
            {
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            }
            ProcessStartInfo start = new ProcessStartInfo("bash", "start-site.sh");
            start.WorkingDirectory = dir;
            start.UseShellExecute = false;
            start.EnvironmentVariables["ICE_PORT"] = port;
            site = Process.Start(start);
            for (int i = 0; i < 120; i++)
            {
                try
                {
                    Get("GenerateICEData.aspx");
                    return;
                }
                catch (WebException)
                {
                    Thread.Sleep(500);
                }
            }
            throw new Exception("The site did not start on " + BaseUrl);
        }

        public XDocument Get(string path)
        {
            WebRequest request = WebRequest.Create(path.StartsWith("http") ? path : BaseUrl + path);
            using (WebResponse response = request.GetResponse())
            {
                return XDocument.Load(response.GetResponseStream());
            }
        }

        public void Dispose()
        {
            Process.Start("kill", site.Id.ToString()).WaitForExit();
            site.WaitForExit(10000);
        }
    }

    [CollectionDefinition("site")]
    public class SiteCollection : ICollectionFixture<SiteFixture>
    {
    }
}
