/*
 * Shows a node as a filled shape with a text label, recolouring the shape and changing the label's
 * font from XML settings, and switching visual states on select and deselect commands. The two XML
 * setters each store their element and then rerun updateUI, which reads the color and font tags
 * from both stored elements through Tool. Either setter may run first, so the first refresh can
 * see one element still null. IconColor, Title and Font write straight into the tagshape and label
 * elements built by InitializeComponent, so they work only after construction.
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
    public partial class SolutionEntityView : UserControl, INodeView
    {
        /// <summary>
        /// Latest node settings; every refresh combines them with the style settings below.
        /// </summary>
        XElement nodeDrawingInformation;
        XElement styleDrawingInformation;

        /// <summary>
        /// Initializes this instance with the default settings.
        /// </summary>
        public SolutionEntityView()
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
            // A new SolidColorBrush is installed on each set, so after any assignment the getter's
            // cast reads back the same colour.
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
                // Stored before updateUI runs so the refresh sees the new element together with
                // the current style element.
                nodeDrawingInformation = value;
                updateUI();
            }
        }

        public void PerformTask(string action, XElement actionCaller)
        {
            switch (action)
            {
                // The state names must match states declared for this control, since GoToState
                // returns false and changes nothing otherwise; any other action string falls
                // through and leaves the state as it is.
                case "select": VisualStateManager.GoToState(this, "selected", true); break;
                case "deselect": VisualStateManager.GoToState(this, "normal", true); break;
            }
        }

        public virtual XElement StyleDrawingInformation
        {
            set
            {
                styleDrawingInformation = value;
                updateUI();
            }
        }

        private void updateUI()
        {
            XElement icolor = Tool.GetTag("color", styleDrawingInformation, nodeDrawingInformation);
            // A null result skips the assignment, so the shape keeps whatever colour it had
            // before.
            if (icolor != null)
            {
                IconColor = Tool.GetColorFromXml(icolor);
            }

            XElement ifont = Tool.GetTag("font", styleDrawingInformation, nodeDrawingInformation);
            if (ifont != null)
            {
                Font = Tool.GetFontFromXml(ifont);
            }
        }
    }
}
