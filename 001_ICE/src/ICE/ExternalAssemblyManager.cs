using System.Collections.Generic;
using System.Reflection;

namespace ICE
{
    /// <summary>
    /// Keeps the plug-in assemblies that FileDownloadManager downloads as init files, for the viewer.
    /// </summary>
    public class ExternalAssemblyManager
    {
        private List<Assembly> assemblies = new List<Assembly>();

        public List<Assembly> Assemblies
        {
            get { return assemblies; }
        }

        public void AddAssembly(Assembly assembly)
        {
            assemblies.Add(assembly);
        }
    }
}
