/*
 * Shows a portrait node as a picture with a title, loading the image from a URI given in the XML
 * settings and changing visual state on select and deselect commands. Both XML setters save their
 * element and then call updateUI, which asks Tool for color, font and picture tags from the style
 * and node elements and applies only the ones returned. The colour ends up in a private field
 * only, while the font and picture go to the title and picture elements from the XAML. An invalid
 * or relative picture URI throws from the Uri constructor partway through the refresh.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;

using System.Xml.Linq;
using System.Windows.Media.Imaging;
using System.Windows.Resources;

using ICE.view;

namespace IconLibrary
{
    public partial class PortraitNodeView : UserControl, INodeView
    {
        XElement nodeDrawingInformation;
        XElement styleDrawingInformation;

        /// <summary>
        /// Initializes this instance with the default settings.
        /// </summary>
        public PortraitNodeView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Holds the colour set by updateUI; it is not turned into a brush here.
        /// </summary>
        private Color color;
        /// <summary>
        /// Gets the color to draw the Node in.
        /// </summary>
        /// <value>The color of the node's icon.</value>
        private Color IconColor { get { return color; } set { color = value; } }

        /// <summary>
        /// Gets the title of the node.
        /// </summary>
        /// <value>The title of the node.</value>
        public string Title
        {
            get { return title.Text; }
            set { title.Text = value; }
        }

        /// <summary>
        /// Gets the font the Node draws itself with.
        /// </summary>
        /// <value>The font of the node.</value>
        private FontFamily Font { get { return title.FontFamily; } set { title.FontFamily = value; } }

        /// <summary>
        /// Saving the field first lets updateUI read this value together with the current style
        /// element.
        /// </summary>
        public XElement NodeDrawingInformation { set { nodeDrawingInformation = value; updateUI(); } }

        public void PerformTask(string action, XElement actionCaller)
        {
            switch (action)
            {
                case "select": VisualStateManager.GoToState(this, "selected", true); break;
                // With true, GoToState runs the declared transitions; any action other than select
                // or deselect is ignored.
                case "deselect": VisualStateManager.GoToState(this, "normal", true); break;
            }
        }

        /// <summary>
        /// Setting the style alone also reloads the picture if a picture tag is found in either
        /// element.
        /// </summary>
        public XElement StyleDrawingInformation { set { styleDrawingInformation = value; updateUI(); } }
        private void updateUI()
        {
            XElement icolor = Tool.GetTag("color", styleDrawingInformation, nodeDrawingInformation);
            if (icolor != null)
            {
                IconColor = Tool.GetColorFromXml(icolor);
            }

            XElement ifont = Tool.GetTag("font", styleDrawingInformation, nodeDrawingInformation);
            if (ifont != null)
            {
                // Only a non-null font tag replaces the title font; otherwise it stays as it was.
                Font = Tool.GetFontFromXml(ifont);
            }

            XElement imageelement = Tool.GetTag("picture", styleDrawingInformation, nodeDrawingInformation);
            if (imageelement != null)
            {
                // The text of the picture tag must be an absolute URI, since the single-argument
                // Uri constructor rejects relative strings.
                picture.Source = new BitmapImage(new Uri(imageelement.Value));
            }
        }
    }
}
