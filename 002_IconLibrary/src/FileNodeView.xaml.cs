/*
 * Presents a file node as a coloured file shape with a label, applying colour and font from XML
 * style and node settings and moving between normal and selected visual states. Either XML setter
 * records its element and calls updateUI, which fetches the color and font tags from both recorded
 * elements through Tool and applies only those that are found. Because each setter triggers a full
 * refresh, setting both runs updateUI twice, the first time with one element possibly still null.
 * The colour is held in the fill of the file element, not in a field.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;

using System.Xml.Linq;
using System.Windows.Resources;

using ICE.view;

namespace IconLibrary
{
    public partial class FileNodeView : UserControl, INodeView
    {
        /// <summary>
        /// Node-level settings, read alongside the style settings on every call to updateUI.
        /// </summary>
        XElement nodeDrawingInformation;
        XElement styleDrawingInformation;

        /// <summary>
        /// Initializes this instance with the default settings.
        /// </summary>
        public FileNodeView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets the color to draw the Icon in.
        /// </summary>
        /// <value>The color of the icon.</value>
        public virtual Color IconColor
        {
            get { return ((SolidColorBrush)file.Fill).Color; }
            // The getter casts the fill back to SolidColorBrush, which holds after any set since a
            // SolidColorBrush is always written here.
            set { SolidColorBrush b = new SolidColorBrush(value); file.Fill = b; }
        }

        /// <summary>
        /// Gets the title of the node.
        /// </summary>
        /// <value>The title of the node.</value>
        public virtual string Title
        {
            get { return label.Text; }
            set { label.Text = value; }
        }

        /// <summary>
        /// Gets the font the node draws itself with.
        /// </summary>
        /// <value>The font of the node.</value>
        public virtual FontFamily Font
        {
            get { return label.FontFamily; }
            set { label.FontFamily = value; }
        }

        /// <summary>
        /// Both always return null and discard any value assigned to them.
        /// </summary>
        public string Image { get { return null; } set { } }
        public System.Windows.FrameworkElement Xaml { get { return null; } set { } }

        public virtual XElement NodeDrawingInformation
        {
            set
            {
                nodeDrawingInformation = value;
                updateUI();
            }
        }

        public void PerformTask(string action, XElement actionCaller)
        {
            switch (action)
            {
                case "select": VisualStateManager.GoToState(this, "selected", true); break;
                // GoToState with true animates the change using the transitions declared for this
                // control; other action strings change nothing.
                case "deselect": VisualStateManager.GoToState(this, "normal", true); break;
            }
        }

        public virtual XElement StyleDrawingInformation
        {
            set
            {
                // Recorded before the refresh so updateUI reads this style with the node settings
                // already held.
                styleDrawingInformation = value;
                updateUI();
            }
        }

        private void updateUI()
        {
            XElement icolor = Tool.GetTag("color", styleDrawingInformation, nodeDrawingInformation);
            if (icolor != null)
            {
                // Runs only when a color tag was returned; otherwise the file shape keeps its
                // fill.
                IconColor = Tool.GetColorFromXml(icolor);
            }

            XElement ifont = Tool.GetTag("font", styleDrawingInformation, nodeDrawingInformation);
            if (ifont != null)
            {
                // Applied only when a font tag was returned; otherwise the label keeps its font.
                Font = Tool.GetFontFromXml(ifont);
            }
        }
    }
}
