/*
 * Shows a node as a head and body shape with a title label, coloured and given a font from XML.
 * Setting either the node or the style XML stores it and reapplies colour and font through
 * updateUI. PerformTask switches between the selected and normal visual states.
 */
using Image = System.Windows.Controls.Image;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using ICE;
using ICE.view;
using System.Xml.Linq;

namespace IconLibrary
{
	public partial class UserNodeView : UserControl, INodeView
	{
		private XElement nodeDrawingInformation, styleDrawingInformation;
		
		public UserNodeView()
		{
			InitializeComponent();
			
		}

		
		
		//-------------------------------------------INodeView
		
		private Color IconColor
		{
			get{return ((SolidColorBrush)head.Fill).Color;}
			// Head and body each get their own brush, and the getter reads the colour back from
			// head alone, so head.Fill must be a SolidColorBrush.
			set{SolidColorBrush b= new SolidColorBrush(value);
				head.Fill=b;SolidColorBrush g= new SolidColorBrush(value);
				body.Fill=g;}
		}
		
		public string Title
		{
			get{ return label.Text;}
			set{ label.Text=value;}
		}
		

		
		private FontFamily Font
		{
			get{ return label.FontFamily;}
			set{ label.FontFamily=value;}
		}

		public XElement NodeDrawingInformation
		{
			set{nodeDrawingInformation=value;
				updateUI();
			}
		}
		
		public void PerformTask(string action, XElement actionCaller)
		{
			switch(action)
			{
				case "select": VisualStateManager.GoToState(this,"selected",true);break;
				case "deselect": VisualStateManager.GoToState(this,"normal",true);break;
			}	
		}
		
		public XElement StyleDrawingInformation
		{
			set{styleDrawingInformation=value;
				updateUI();
			}
		}	
		
		private void updateUI()
		{
			// Runs after each setter, so it may run when only one of the two elements has been
			// set; a tag that is not found leaves the current colour or font unchanged.
			XElement color=Tool.GetTag("color", styleDrawingInformation, nodeDrawingInformation);
			if(color!=null)
				IconColor=Tool.GetColorFromXml(color);
			XElement font=Tool.GetTag("font", styleDrawingInformation, nodeDrawingInformation);
			if(font!=null)
				Font=Tool.GetFontFromXml(font);
		}
		
	}
}
