using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using ICE;

namespace DownloadExample
{
    /// <summary>
    /// Does the viewer's part: downloads the URLs given as init files, then the one after -r as a
    /// runtime file, and prints what each event of FileDownloadManager gave.
    /// </summary>
    class Program
    {
        static int Main(string[] args)
        {
            List<string> initFiles = new List<string>();
            string runtimeFile = null;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "-r" && i + 1 < args.Length)
                    runtimeFile = args[++i];
                else
                    initFiles.Add(args[i]);
            }
            if (initFiles.Count == 0)
            {
                Console.WriteLine("usage: DownloadExample.exe URL... [-r URL]");
                return 1;
            }

            ExternalAssemblyManager assemblyManager = new ExternalAssemblyManager();
            FileDownloadManager manager = new FileDownloadManager(assemblyManager);
            ManualResetEvent done = new ManualResetEvent(false);

            manager.InitFileLoadingFailded += (uri, e) => Console.WriteLine("Init file failed: " + uri + ": " + e.Message);
            manager.RuntimeFileLoadingFailed += (uri, e) => { Console.WriteLine("Runtime file failed: " + uri + ": " + e.Message); done.Set(); };
            manager.ICEXmlRelationFileLoaded += (document, isSelected) => { Console.WriteLine("Runtime relation file: " + document.Root.Name + ", selected: " + isSelected); done.Set(); };
            manager.ICEXmlSettingsFileLoaded += document => { Console.WriteLine("Runtime settings file: " + document.Root.Name); done.Set(); };
            manager.AllInitFileLoaded += (relationFiles, settingsFiles) =>
            {
                foreach (XDocument document in relationFiles)
                    Console.WriteLine("Relation file: " + document.Root.Name);
                foreach (XDocument document in settingsFiles)
                    Console.WriteLine("Settings file: " + document.Root.Name);
                foreach (Assembly assembly in assemblyManager.Assemblies)
                    Console.WriteLine("Assembly: " + assembly.FullName);
                if (runtimeFile == null)
                    done.Set();
                else
                    manager.DownloadRuntimeFile(new Uri(runtimeFile), true, true);
            };

            foreach (string url in initFiles)
                manager.AddToInitFileList(url);
            manager.StartLoadingInitFile();
            if (!done.WaitOne(TimeSpan.FromSeconds(30)))
                Console.WriteLine("Not all files came in within 30 seconds.");

            Console.WriteLine("Init download: " + manager.InitDownloadStatusInPercent() + " %");
            Console.WriteLine(manager.GetReport());
            return 0;
        }
    }
}
