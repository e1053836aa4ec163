// Stand-in for Silverlight's System.Windows.AssemblyPart, which doesn't run here: it loads an
// assembly from the bytes of a stream.
using System.IO;
using System.Reflection;

namespace System.Windows
{
    internal class AssemblyPart
    {
        public Assembly Load(Stream assemblyStream)
        {
            MemoryStream bytes = new MemoryStream();
            assemblyStream.CopyTo(bytes);
            return Assembly.Load(bytes.ToArray());
        }
    }
}
