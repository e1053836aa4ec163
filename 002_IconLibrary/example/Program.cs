using System;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using ICE.view;
using IconLibrary;

namespace IconLibraryExample
{
    /// <summary>
    /// Does the viewer's part: creates each node view through INodeView, gives it a title and
    /// drawing information, selects one and shows them all in a window.
    /// </summary>
    class Program
    {
        const string Picture = "pack://application:,,,/IconLibraryExample;component/picture.png";

        [STAThread]
        static void Main()
        {
            // The pack URI of the picture needs the application.
            Application application = new Application();
            INodeView[] views =
            {
                new FlagNodeView(), new FileNodeView(), new IdeaEntityView(), new ImageNodeView(),
                new PortraitNodeView(), new ProblemEntityView(), new SolutionEntityView(), new TagNodeView(),
                new TagRoundNodeView(), new UserNodeView(), new WebNodeView(), new WebRoundBoxNodeView()
            };
            XElement style = new XElement("drawingInformation",
                new XElement("color", new XElement("alpha", "FF"), new XElement("red", "33"), new XElement("green", "99"), new XElement("blue", "CC")),
                new XElement("font", "Arial"));
            WrapPanel panel = new WrapPanel();
            foreach (INodeView view in views)
            {
                view.Title = view.GetType().Name;
                view.StyleDrawingInformation = style;
                if (view is FlagNodeView || view is ImageNodeView || view is PortraitNodeView)
                {
                    view.NodeDrawingInformation = new XElement("drawingInformation", new XElement("picture", Picture));
                }
                ((FrameworkElement)view).Margin = new Thickness(12);
                panel.Children.Add((UIElement)view);
            }
            views[0].PerformTask("select", null);

            Window window = new Window { Title = "Icon library", Width = 900, Height = 500, Content = panel };
            application.Run(window);
        }
    }
}
