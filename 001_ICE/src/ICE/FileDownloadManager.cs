/*
 * Downloads files over WebClient and sorts each one by its content. There are two flows: a batch
 * of startup files that are queued by URL and then started together, and single files fetched
 * later on demand. Each finished stream is parsed as XML and classified by its root element. A
 * startup file that matches neither XML kind is tried as an assembly and handed to the assembly
 * manager. Each client maps to its URI, so the shared completion and progress handlers can find
 * which download they belong to. Every startup URL must be queued before StartLoadingInitFile,
 * because the batch's end is found by counting against that queue.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Windows;
using System.IO;
using System.Xml.Linq;
using System.Text;
using ICE.xml;

namespace ICE
{
    public class FileDownloadManager
    {
        #region fields

        /// <summary>
        /// Counts finished startup downloads, whether they succeeded or failed; AllInitFileLoaded
        /// fires when this equals initFileURIList.Count.
        /// </summary>
        private int numberOfInitFilesDownloaded = 0;
        List<Uri> initFileURIList = new List<Uri>();

        /// <summary>
        /// Maps each active client back to its URI, since the completion handlers receive only the
        /// client as sender.
        /// </summary>
        private Dictionary<WebClient, Uri> initFileLoaderList = new Dictionary<WebClient, Uri>();
        private Dictionary<WebClient, Uri> runtimeFileLoaderList = new Dictionary<WebClient, Uri>();

        /// <summary>
        /// Holds the selection flag for each runtime URI, passed on when a relation file arrives;
        /// the entry is removed once the download finishes.
        /// </summary>
        private Dictionary<Uri, bool> selectionParameter = new Dictionary<Uri, bool>();

        /// <summary>
        /// Parsed startup documents are collected here until the whole batch is done, then handed
        /// over together to AllInitFileLoaded.
        /// </summary>
        private List<XDocument> initializationIceDataFileLoaded = new List<XDocument>();
        private List<XDocument> initializationIceSettingsFileLoaded = new List<XDocument>();

        /// <summary>
        /// Keeps the latest progress event for each client; a client has no entry until its first
        /// progress report.
        /// </summary>
        private Dictionary<WebClient, DownloadProgressChangedEventArgs> downloadStateDictionary = new Dictionary<WebClient, DownloadProgressChangedEventArgs>();

        private ExternalAssemblyManager assemblyManager;

        #endregion

        #region constructor

        public FileDownloadManager(ExternalAssemblyManager assemblyManager)
        {
            this.assemblyManager = assemblyManager;
        }

        #endregion

        #region events

        public event ICERelationFileLoadedHandler ICEXmlRelationFileLoaded;
        public event ICESettingsFileLoadedHandler ICEXmlSettingsFileLoaded;
        public event AllInitFileLoadedHandler AllInitFileLoaded;
        public event DownloadStateChangedHandler DownloadStateChanged;
        public event InitFileLoadingFailedHandler InitFileLoadingFailded;
        public event RuntimeFileLoadingFaildedHandler RuntimeFileLoadingFailed;

        #endregion

        #region properties

        public ExternalAssemblyManager AssemblyManager
        {
            get { return assemblyManager; }
            set { assemblyManager = value; }
        }

        #endregion

        #region methods

        public void AddToInitFileList(string url)
        {
            try
            {
                // An invalid or relative URL throws here and is reported through
                // InitFileLoadingFailded instead of being queued, so it does not count toward the
                // batch total.
                Uri uri = new Uri(url);
                initFileURIList.Add(uri);
            }
            catch (Exception e)
            {
                if (InitFileLoadingFailded != null)
                {
                    InitFileLoadingFailded.Invoke(url, e);
                }
            }
        }

        public void DownloadRuntimeFile(Uri uri, bool isSelected, bool respectDownloadLimitation)
        {
            // A URI that is already downloading is ignored; this also keeps selectionParameter.Add
            // below from meeting a duplicate key.
            if (runtimeFileLoaderList.ContainsValue(uri))
            {
                return;
            }

            // When the limit applies, nothing starts once more than 50 downloads are active: with
            // 50 active a new one starts, with 51 the call returns.
            if (respectDownloadLimitation && runtimeFileLoaderList.Count > 50)
            {
                return;
            }

            WebClient wc = new WebClient();
            wc.OpenReadCompleted += RuntimeFileLoaded;
            wc.DownloadProgressChanged += DownloadProgressChanged;
            wc.OpenReadAsync(uri);

            // The client is recorded in both maps, so RuntimeFileLoaded can recover the URI and
            // its selection flag from the sender.
            runtimeFileLoaderList.Add(wc, uri);
            selectionParameter.Add(uri, isSelected);
        }

        public void StartLoadingInitFile()
        {
            WebClient wc;

            // The first pass creates and records one client per queued URI, and the second pass
            // starts them, so every client is registered before any download begins.
            foreach (Uri u in initFileURIList)
            {
                wc = new WebClient();
                wc.OpenReadCompleted += InitFileDownloaded;
                wc.DownloadProgressChanged += DownloadProgressChanged;
                initFileLoaderList.Add(wc, u);
            }

            foreach (WebClient wc2 in initFileLoaderList.Keys)
            {
                wc2.OpenReadAsync(initFileLoaderList[wc2]);
            }
        }

        /// <summary>
        /// Builds a text snapshot of every tracked client: its URI, whether it is busy, and its
        /// last reported percentage when one exists.
        /// </summary>
        public string GetReport()
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendLine("Download Manager Report :: " + DateTime.Now.ToString());
            builder.AppendLine();

            builder.AppendLine("Init download");
            foreach (WebClient wc in initFileLoaderList.Keys)
            {
                builder.AppendLine("===================");
                builder.AppendLine("--> URL :" + initFileLoaderList[wc].ToString());
                builder.AppendLine("--> is busy ? : " + (wc.IsBusy ? "Yes" : "No"));
                if (downloadStateDictionary.ContainsKey(wc))
                {
                    builder.AppendLine("--> Download : " + downloadStateDictionary[wc].ProgressPercentage.ToString());
                }
            }

            builder.AppendLine();
            builder.AppendLine("Runtime download");
            foreach (WebClient wc in runtimeFileLoaderList.Keys)
            {
                builder.AppendLine("===================");
                builder.AppendLine("--> URL :" + runtimeFileLoaderList[wc]);
                builder.AppendLine("--> is busy ? : " + (wc.IsBusy ? "Yes" : "No"));
                if (downloadStateDictionary.ContainsKey(wc))
                {
                    builder.AppendLine("--> Download : " + downloadStateDictionary[wc].ProgressPercentage.ToString());
                }
            }

            return builder.ToString();
        }

        /// <summary>
        /// Combines all startup downloads into one percentage of bytes received over total bytes. A
        /// client with no progress report yet counts as 0 of 1000 bytes, for example one client at
        /// 500 of 1000 plus one unreported gives 500/2000 = 25. With no startup clients, 0/0 gives
        /// NaN.
        /// </summary>
        public double InitDownloadStatusInPercent()
        {
            double progress = 0;
            double max = 0;
            foreach (WebClient wc in initFileLoaderList.Keys)
            {
                if (downloadStateDictionary.ContainsKey(wc))
                {
                    progress += downloadStateDictionary[wc].BytesReceived;
                    max += downloadStateDictionary[wc].TotalBytesToReceive;
                }
                else
                {
                    progress += 0;
                    max += 1000;
                }
            }

            return (progress / max) * 100;
        }

        #region private methods

        private void DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // Overwrites the client's earlier progress, so only the latest event is kept;
            // listeners get no arguments and read the state through GetReport or
            // InitDownloadStatusInPercent.
            downloadStateDictionary[(WebClient)sender] = e;
            if (DownloadStateChanged != null)
            {
                DownloadStateChanged.Invoke();
            }
        }

        private void RuntimeFileLoaded(object sender, OpenReadCompletedEventArgs e)
        {
            Uri uri = runtimeFileLoaderList[(WebClient)sender];

            // An error is reported only when the download was not cancelled; otherwise the stream
            // is tested as relation XML first, then as settings XML, and anything else is reported
            // as a mismatch.
            if(e.Error != null && !e.Cancelled)
            {
                if (RuntimeFileLoadingFailed != null)
                {
                    RuntimeFileLoadingFailed.Invoke(uri, e.Error);
                }
            }
            else
            {
                // Each test parses the whole stream and then rewinds it, so the chosen handler can
                // parse it again from the start.
                if (IsICEXmlRelationFile(e.Result))
                {
                    ICEXmlRelationDownloadEnded(e, uri);
                }
                else if(IsICEXmlStyleFile(e.Result))
                {
                    ICEXmlSettingsDownloadEnded(e, uri);
                }
                else if (RuntimeFileLoadingFailed != null)
                {
                    RuntimeFileLoadingFailed.Invoke(uri, new Exception("The type of this file is not match. Be sure this web site respect the corresponding ICE Xml Schema"));
                }
                e.Result.Close();
            }
            // Cleanup runs after either outcome, so the URI can be requested again and the client
            // drops out of reports.
            selectionParameter.Remove(uri);

            if (downloadStateDictionary.ContainsKey((WebClient)sender))
            {
                downloadStateDictionary.Remove((WebClient)sender);
            }
            runtimeFileLoaderList.Remove((WebClient)sender);
        }

        private void InitFileDownloaded(object sender, OpenReadCompletedEventArgs e)
        {
            Uri uri = initFileLoaderList[(WebClient)sender];
            if (e.Error != null && !e.Cancelled)
            {
                if (InitFileLoadingFailded != null)
                {
                    InitFileLoadingFailded.Invoke(uri.ToString(), e.Error);
                }
            }
            else
            {
                // Startup files are tested as settings before relation, the reverse of
                // RuntimeFileLoaded; a file that is neither is loaded as an assembly from the same
                // rewound stream.
                if(IsICEXmlStyleFile(e.Result))
                {
                    initializationIceSettingsFileLoaded.Add(XDocument.Load(e.Result));
                    e.Result.Position = 0;
                }
                else if(IsICEXmlRelationFile(e.Result))
                {
                    initializationIceDataFileLoaded.Add(XDocument.Load(e.Result));
                    e.Result.Position = 0;
                }
                else
                {
                    try
                    {
                        // Any load error, or a null assembly, lands in the catch below and is
                        // reported as a type mismatch.
                        AssemblyPart asmPart = new AssemblyPart();
                        System.Reflection.Assembly asm = asmPart.Load(e.Result);

                        if (asm == null)
                        {
                            throw new Exception();
                        }

                        assemblyManager.AddAssembly(asm);
                    }
                    catch (Exception)
                    {
                        if (InitFileLoadingFailded != null)
                        {
                            InitFileLoadingFailded.Invoke(uri.ToString(), new Exception("The type of this file is not match. Be sure this web site respect the corresponding ICE Xml Schema or provide valid Silverlight library"));
                        }
                    }
                }
                e.Result.Close();
            }

            // Counted whatever the outcome, so the batch still completes when some files fail.
            numberOfInitFilesDownloaded++;

            // Fires when the last queued startup file finishes, passing the collected relation and
            // settings documents.
            if (numberOfInitFilesDownloaded == initFileURIList.Count)
            {
                if (AllInitFileLoaded != null)
                {
                    AllInitFileLoaded.Invoke(initializationIceDataFileLoaded, initializationIceSettingsFileLoaded);
                }
            }
        }

        /// <summary>
        /// Matches only the root element's local name and ignores its namespace. The stream is
        /// rewound on both paths so the caller can read it again; only an XmlException counts as
        /// "not XML", and other exceptions propagate.
        /// </summary>
        private bool IsICEXmlStyleFile(Stream stream)
        {
            try
            {
                XDocument doc = XDocument.Load(stream);
                stream.Position = 0;

                bool correspond = true;
                correspond &= doc.Root.Name.LocalName == "iceSettings";

                return correspond;
            }
            catch (System.Xml.XmlException)
            {
                stream.Position = 0;
                return false;
            }
        }

        /// <summary>
        /// Unlike the settings test, the root element here must also carry the DataXmlContent
        /// namespace.
        /// </summary>
        private bool IsICEXmlRelationFile(Stream stream)
        {
            try
            {
                XDocument doc = XDocument.Load(stream);
                stream.Position = 0;

                bool correspond = true;
                correspond &= doc.Root.Name == DataXmlContent.Namespace + "iceData";

                return correspond;
            }
            catch (System.Xml.XmlException)
            {
                stream.Position = 0;
                return false;
            }
        }

        private void ICEXmlRelationDownloadEnded(OpenReadCompletedEventArgs e, Uri uri)
        {
            // Defaults the selection flag to false when none was recorded for this URI.
            if (!selectionParameter.ContainsKey(uri))
            {
                selectionParameter.Add(uri, false);
            }

            if (ICEXmlRelationFileLoaded != null)
            {
                ICEXmlRelationFileLoaded.Invoke(XDocument.Load(e.Result), selectionParameter[uri]);
            }

            // RuntimeFileLoaded removes the flag again afterward; Dictionary.Remove on a missing
            // key just returns false.
            selectionParameter.Remove(uri);
        }

        private void ICEXmlSettingsDownloadEnded(OpenReadCompletedEventArgs e, Uri uri)
        {
            if (ICEXmlSettingsFileLoaded != null)
            {

                ICEXmlSettingsFileLoaded.Invoke(XDocument.Load(e.Result));
            }

            selectionParameter.Remove(uri);
        }

        #endregion

        #endregion
    }
}
