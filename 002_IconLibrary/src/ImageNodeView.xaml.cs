/*
 * Shows a node as a picture with a title, loading the picture from a URI found in the XML settings
 * and switching between normal and selected visual states. Setting the node or style element
 * stores it and calls updateUI, which fetches color, font and picture tags from both stored
 * elements through Tool and applies each one that is present, in that order. The colour is held
 * only in a private field rather than painted, and the font goes to the title text block. A
 * picture value that is not a valid absolute URI makes the Uri constructor throw, after colour and
 * font have already been applied.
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
    public partial class ImageNodeView : UserControl, INodeView
    {
        XElement nodeDrawingInformation;
        XElement styleDrawingInformation;

        /// <summary>
        /// Initializes this instance with the default settings.
        /// </summary>
        public ImageNodeView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Backing store for IconColor; keeps the parsed colour without drawing it.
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
        /// Stores the node element, then refreshes colour, font and picture from it and the current
        /// style element.
        /// </summary>
        public XElement NodeDrawingInformation { set { nodeDrawingInformation = value; updateUI(); } }

        public void PerformTask(string action, XElement actionCaller)
        {
            switch (action)
            {
                case "select": VisualStateManager.GoToState(this, "selected", true); break;
                // GoToState returns false without changing anything if the control declares no
                // state with this name.
                case "deselect": VisualStateManager.GoToState(this, "normal", true); break;
            }
        }

        /// <summary>
        /// Each style change triggers the same full refresh, including a new picture load when a
        /// picture tag is found.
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
                Font = Tool.GetFontFromXml(ifont);
            }

            XElement imageelement = Tool.GetTag("picture", styleDrawingInformation, nodeDrawingInformation);
            if (imageelement != null)
            {
                // The tag's text is used as the URI, so it must be an absolute URI; a new
                // BitmapImage is created on each refresh even when the text has not changed.
                picture.Source = new BitmapImage(new Uri(imageelement.Value));
            }
        }
    }
}
