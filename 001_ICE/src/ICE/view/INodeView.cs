using System.Xml.Linq;

namespace ICE.view
{
    /// <summary>
    /// A node's view, as the viewer calls it: a plug-in assembly's node views implement it.
    /// </summary>
    public interface INodeView
    {
        string Title { get; set; }
        XElement NodeDrawingInformation { set; }
        XElement StyleDrawingInformation { set; }
        void PerformTask(string action, XElement actionCaller);
    }
}
