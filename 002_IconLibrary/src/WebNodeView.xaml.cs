/*
 * Shows a node with a title label whose font comes from XML style and node settings, and switches
 * visual states on selection. The node and style setters store their XML and call updateUI.
 */
using ICE;
using ICE.view;
using System;
using System.Xml.Linq;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows;

namespace IconLibrary {
	
	
	public partial class WebNodeView : UserControl, INodeView {
		private XElement nodeDrawingInformation, styleDrawingInformation;
		public WebNodeView() {
			InitializeComponent();
		}
		
		public virtual Color IconColor {
			get{return default(Color);}
			set{SolidColorBrush b= new SolidColorBrush(value);}
		}
		
		public virtual string Title
		{
			get{ return label.Text;}
			set{ label.Text=value;}
		}
		
		public virtual FontFamily Font
		{
			get{ return label.FontFamily;}
			set{ label.FontFamily=value;}
		}

		public virtual XElement NodeDrawingInformation
		{
			set{nodeDrawingInformation=value;
				updateUI();
			}
		}
		
		public void PerformTask(String action, XElement actionCaller)
		{
			switch(action)
			{
				// Goes to the "selected" or "normal" state with an animated transition; any other
				// action does nothing.
				case "select": VisualStateManager.GoToState(this,"selected",true);break;
				case "deselect": VisualStateManager.GoToState(this,"normal",true);break;
			}	
		}
		
		public virtual XElement StyleDrawingInformation
		{
			set{styleDrawingInformation=value;
				updateUI();
			}
		}	
		
		private void updateUI()
		{
			XElement color=Tool.GetTag("color", styleDrawingInformation, nodeDrawingInformation);
			if(color!=null)
				IconColor=Tool.GetColorFromXml(color);
			// A font is applied only if the tag is found; otherwise the label keeps its current
			// font.
			XElement font=Tool.GetTag("font", styleDrawingInformation, nodeDrawingInformation);
			if(font!=null)
				Font=Tool.GetFontFromXml(font);
		}
	}
}
