/*
 * Draws a WPF node as a flag shape with a text label, filling the flag with either a solid color
 * or an image. Styling arrives as two XML elements, one for the style and one for the node.
 * Setting either one re-runs updateUI, which looks up font, picture and color tags through
 * Tool.GetTag and applies them through the public properties. PerformTask switches between the
 * "selected" and "normal" visual states.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using ICE.view;
using System.Xml.Linq;
using ICE;

namespace IconLibrary
{
    public partial class FlagNodeView : UserControl, INodeView
    {
        #region Constructor
        public FlagNodeView()
        {
            // Required to initialize variables
            InitializeComponent();
        }
        #endregion
        

        #region Properties
        #region IconColor
        /// <summary>
        /// Holds the last color assigned through IconColor. The flag may be showing a picture
        /// instead, so this value does not always match what is drawn.
        /// </summary>
        Color currentColor = Colors.Blue;
        public virtual Color IconColor 
        {
            get { return currentColor; }
            set
            {
                currentColor = value;
                // Each assignment builds a new brush, replacing any picture fill.
                SolidColorBrush brush = new SolidColorBrush(value);
                flag.Fill = brush;
            }
        }
        #endregion
        #region Title
        public virtual string Title
        {
             get
             {
                 return label.Text;
             }
             set
             {
                 label.Text = value;
             }
         }
        #endregion
        #region Font
        public virtual FontFamily Font
        {
            get 
            {
                return label.FontFamily;
            }
            set
            {
                label.FontFamily = value;
            }
        }
        #endregion
        #region Picture
        string currentPicture = "";
        public string Picture
        {
            get { return currentPicture; }
            set
            {
                // If the value is null or not a valid URI, the exception is swallowed.
                // currentPicture and the fill then stay unchanged, which updateUI relies on to
                // detect failure.
                try
                {
                    ImageBrush brush = new ImageBrush();
                    brush.ImageSource = new System.Windows.Media.Imaging.BitmapImage(new Uri(value));
                    flag.Fill = brush;
                    currentPicture = value;
                }
                catch (Exception)
                {
                    //Do nothing
                }
            }
        }
        #endregion
        #endregion

        #region INodeView implementation
        public void PerformTask(string action, XElement actionCaller)
        {
            // Any other action string is ignored.
            switch (action)
            {
                case "select":
                    VisualStateManager.GoToState(this, "selected", true);
                    break;
                case "deselect":
                    VisualStateManager.GoToState(this, "normal", true);
                    break;
            }

        }
        private XElement styleDrawingInformation;
        public virtual XElement StyleDrawingInformation
        {
            set
            {
                styleDrawingInformation = value;
                // updateUI runs on every assignment, so it can run while the other drawing element
                // is still null.
                updateUI();
            }
        }
        private XElement nodeDrawingInformation;
        public virtual XElement NodeDrawingInformation
        {
            set
            {
                nodeDrawingInformation = value;
                updateUI();
            }
        }

        private void updateUI() 
        {
            XElement fontX = Tool.GetTag("font", styleDrawingInformation, nodeDrawingInformation);
            if(fontX != null)
            {
                this.Font = Tool.GetFontFromXml(fontX);
            }
            // A picture takes precedence: the color tag is read only when there is no picture tag
            // or its picture could not be shown.
            XElement pic = Tool.GetTag("picture", styleDrawingInformation, nodeDrawingInformation);
            if (pic != null)
            {
                this.Picture = pic.Value;
            }
            // For example, with a previous Picture of "" and a tag value that fails to load,
            // Picture stays "", so the values differ and the color is applied.
            if (pic == null || this.Picture != pic.Value)
            {
                XElement col = Tool.GetTag("color", styleDrawingInformation, nodeDrawingInformation);
                if (col != null)
                {
                    IconColor = Tool.GetColorFromXml(col);
                }
            }
        }
        #endregion
    }
}
