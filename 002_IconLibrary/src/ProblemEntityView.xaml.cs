/*
 * Draws a problem node as a filled shape with a label, taking the fill colour and label font from
 * XML style and node settings and switching visual states when told to select or deselect. Each
 * XML setter saves its element and calls updateUI, which reads the color and font tags from both
 * saved elements through Tool and applies those found. Since setters may come in any order, an
 * early refresh can run with one element still null. IconColor, Title and Font pass directly
 * through to the tagshape and label elements created by InitializeComponent.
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
    public partial class ProblemEntityView : UserControl, INodeView
    {
        /// <summary>
        /// Held so later style updates are combined with the same node settings.
        /// </summary>
        XElement nodeDrawingInformation;
        XElement styleDrawingInformation;

        /// <summary>
        /// Initializes this instance with the default settings.
        /// </summary>
        public ProblemEntityView()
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
            // Writing a fresh SolidColorBrush each time keeps the getter's cast to SolidColorBrush
            // valid after any set.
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
                // updateUI reads the fields, so the new value must be stored before it runs.
                nodeDrawingInformation = value;
                updateUI();
            }
        }

        public void PerformTask(string action, XElement actionCaller)
        {
            switch (action)
            {
                // The names must match states declared for this control; GoToState returns false
                // and does nothing for a missing state, and other actions are ignored.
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
            // Tool.GetTag receives the style element first and the node element second; a null
            // result leaves the fill as it was.
            XElement icolor = Tool.GetTag("color", styleDrawingInformation, nodeDrawingInformation);
            if (icolor != null)
            {
                IconColor = Tool.GetColorFromXml(icolor);
            }

            XElement ifont = Tool.GetTag("font", styleDrawingInformation, nodeDrawingInformation);
            if (ifont != null)
            {
                // Only a returned font tag changes the label; otherwise its font family is kept.
                Font = Tool.GetFontFromXml(ifont);
            }
        }
    }
}
