/*
 * Renders a tag node as a coloured shape with a label, setting colour and font from XML style and
 * node settings and switching between normal and selected visual states. Setting either the node
 * or style element stores it and reruns updateUI, which fetches the color and font tags from both
 * stored elements through Tool and applies only those returned. Supplying both elements therefore
 * refreshes twice, and the first pass may see one of them null. Colour lives in the fill brush of
 * tagshape and font in the label, both created by InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;

using System.Xml.Linq;
using System.Windows.Resources;

using ICE.view;

using System.Windows.Media.Effects;

namespace IconLibrary
{
    public partial class TagNodeView : UserControl, INodeView
    {
        /// <summary>
        /// Current node settings, reread from this field on each refresh.
        /// </summary>
        XElement nodeDrawingInformation;
        XElement styleDrawingInformation;

        /// <summary>
        /// Initializes this instance with the default settings.
        /// </summary>
        public TagNodeView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets the color to draw the Icon in.
        /// </summary>
        /// <value>The color of the icon.</value>
        public virtual Color IconColor
        {
            get { return ((SolidColorBrush)tagshape.Fill).Color; }
            // Because a SolidColorBrush is always written here, reading IconColor after any set
            // returns the assigned colour.
            set { SolidColorBrush b = new SolidColorBrush(value); tagshape.Fill = b; }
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

        public virtual XElement NodeDrawingInformation
        {
            set
            {
                // Saved ahead of updateUI so the refresh uses it with the stored style element.
                nodeDrawingInformation = value;
                updateUI();
            }
        }

        public void PerformTask(string action, XElement actionCaller)
        {
            switch (action)
            {
                case "select": VisualStateManager.GoToState(this, "selected", true); break;
                // The true argument makes GoToState play declared transitions; an unknown state
                // name makes it return false with no change.
                case "deselect": VisualStateManager.GoToState(this, "normal", true); break;
            }
        }

        public virtual XElement StyleDrawingInformation
        {
            set
            {
                // Replacing the style reruns the whole refresh against the node settings already
                // stored.
                styleDrawingInformation = value;
                updateUI();
            }
        }

        private void updateUI()
        {
            XElement icolor = Tool.GetTag("color", styleDrawingInformation, nodeDrawingInformation);
            if (icolor != null)
            {
                // Applied only when a color tag is returned, so a missing tag keeps the current
                // fill.
                IconColor = Tool.GetColorFromXml(icolor);
            }

            XElement ifont = Tool.GetTag("font", styleDrawingInformation, nodeDrawingInformation);
            if (ifont != null)
            {
                // Applied only when a font tag is returned, so a missing tag keeps the current
                // label font.
                Font = Tool.GetFontFromXml(ifont);
            }
        }
    }
}
