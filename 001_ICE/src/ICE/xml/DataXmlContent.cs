using System.Xml.Linq;

namespace ICE.xml
{
    /// <summary>
    /// The XML namespace of ICE data documents, the one that Root.cs writes.
    /// </summary>
    public static class DataXmlContent
    {
        public static readonly XNamespace Namespace = "InformationConnectionsEngine.data";
    }
}
