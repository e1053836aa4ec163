/*
 * Shows a node with a title label that, on its first title, is wrapped or shortened to 25 letters
 * per line. The text background, top line and RightCorner are resized or moved to match. The node
 * and style setters store their XML and call updateUI.
 */
using ICE;
using ICE.view;
using System;
using System.Xml.Linq;
using System.Windows.Controls;
using System.Windows;

namespace IconLibrary {
	public partial class WebRoundBoxNodeView : UserControl, INodeView
	{
		private XElement nodeDrawingInformation, styleDrawingInformation;
		public WebRoundBoxNodeView()
		{
			InitializeComponent();
		}
		
		public virtual string Title
		{
			get{ return label.Text;}
			// step marks the last step reached, so a failure shows as "Error-" plus that marker in
			// the label.
			set{int step=1;try{
				
				// Layout only happens while the label still reads "TextBlock"; this first
				// assignment replaces that text, so later titles leave the label as it is.
				if(label.Text=="TextBlock"){label.Text=value;
					int letters_per_line=25;
					int width_of_a_letter=8;
					string new_text=value ;
					
					double new_width=new_text.Length* width_of_a_letter;
					
					step=2;
					if(new_text.Length>letters_per_line){
						// A 30-letter title becomes its first 25 letters, a line break and the
						// last 5, at width 25 × 8 = 200.
						if(new_text.Length<=letters_per_line*2) {
							new_text=new_text.Substring(0, letters_per_line)+"\n" +new_text.Substring(letters_per_line);
							step=4;
						}else {
							new_text=new_text.Substring(0, letters_per_line)+"\n[...]"+new_text.Substring(new_text.Length-letters_per_line);
							step=3;
						}Thickness label_margin=label.Margin;
						label_margin.Top-=7;
						label.Margin=label_margin;
						new_width=letters_per_line*width_of_a_letter;
					}
					label.Text=new_text;
					label.Height*=2;
					
					
					step=10;
					
					label.Width=new_width;
					
					double background_pre_width=TextBackground.Width;
					
					TextBackground.Width=new_width;
					Thickness corner_margin=RightCorner.Margin;
					// Moves RightCorner by the change in background width, so shrinking from 300
					// to 200 shifts it 100 to the left.
					corner_margin.Left-=background_pre_width-new_width;
					RightCorner.Margin=corner_margin;
					
					step=17;
					
					TopLine.Width=new_width;
				} }
				catch (Exception )
				{label.Text="Error-"+step;}}
		}
		
		public virtual XElement NodeDrawingInformation
		{
			set{nodeDrawingInformation=value;
				updateUI();
			}
		}
		
		public void PerformTask(string action, XElement actionCaller)
		{
			switch(action)
			{
				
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
			
		}
		
	}
}
