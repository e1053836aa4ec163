/*
 * Draws an idea node as a coloured shape with a label, taking its fill colour and label font from
 * XML style and node settings and switching between normal and selected visual states. Setting
 * either NodeDrawingInformation or StyleDrawingInformation stores the element and immediately
 * calls updateUI. updateUI passes both stored elements to Tool.GetTag for each tag, so it reads
 * whatever pair is current, including a null one if only one setter has run. The colour and font
 * properties are thin wrappers over the tagshape and label elements from the XAML.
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
    public partial class IdeaEntityView : UserControl, INodeView
    {
        /// <summary>
        /// Kept between calls so a later style change can be applied against the same node
        /// settings.
        /// </summary>
        XElement nodeDrawingInformation;
        XElement styleDrawingInformation;

        /// <summary>
        /// Initializes this instance with the default settings.
        /// </summary>
        public IdeaEntityView()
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
            // Each set replaces the whole brush, so the getter's cast to SolidColorBrush holds
            // after any assignment.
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
                nodeDrawingInformation = value;
                updateUI();
            }
        }

        public void PerformTask(string action, XElement actionCaller)
        {
            switch (action)
            {
                // The true argument lets GoToState play the transitions defined between states;
                // unknown actions are ignored.
                case "select": VisualStateManager.GoToState(this, "selected", true); break;
                case "deselect": VisualStateManager.GoToState(this, "normal", true); break;
            }
        }

        public virtual XElement StyleDrawingInformation
        {
            set
            {
                // Assigning the field first matters, because updateUI reads the fields rather than
                // the incoming value.
                styleDrawingInformation = value;
                updateUI();
            }
        }

        private void updateUI()
        {
            XElement icolor = Tool.GetTag("color", styleDrawingInformation, nodeDrawingInformation);
            // When no color tag comes back, IconColor is not touched and the current fill stays.
            if (icolor != null)
            {
                IconColor = Tool.GetColorFromXml(icolor);
            }

            // Same lookup as for the colour; a null result keeps the label's current font family.
            XElement ifont = Tool.GetTag("font", styleDrawingInformation, nodeDrawingInformation);
            if (ifont != null)
            {
                Font = Tool.GetFontFromXml(ifont);
            }
        }
    }
}
