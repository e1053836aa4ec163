/*
 * Shows a node with a title label that, on its first title, is wrapped or shortened and resized.
 * The text background, top line and Pointe element are resized or moved to match. The node and
 * style setters store their XML and call updateUI.
 */
using System;
using Image = System.Windows.Controls.Image;
using System.Windows;
using System.Windows.Controls;
using ICE;
using ICE.view;
using System.Xml.Linq;
using System.Windows.Media.Animation;

namespace IconLibrary
{
	public partial class TagRoundNodeView : UserControl, INodeView
	{
		private XElement nodeDrawingInformation, styleDrawingInformation;
		
		public TagRoundNodeView()
		{
			InitializeComponent();
		}
		
		public virtual string Title
		{
			get{ return label.Text;}
			// step records the last step reached, so any exception shows it in the label, for
			// example Error-4 if the failure comes after a two-line split.
			set{ int step=1;try{
				// Layout only happens while the label still reads "TextBlock"; the next line
				// replaces that text, so later titles leave the label as it is.
				if(label.Text=="TextBlock"){label.Text=value;
					int letters_per_line=15;
					int width_of_a_letter=8;
					string new_text=value ;
					
					double new_width=new_text.Length* width_of_a_letter;
					
					step=2;
					if(new_text.Length>letters_per_line){
						// A 20-letter title becomes its first 15 letters, a line break and the
						// last 5.
						if(new_text.Length<=letters_per_line*2) {
							new_text=new_text.Substring(0, letters_per_line)+"\n" +new_text.Substring(letters_per_line);
							step=4;
						}else {
							// A 40-letter title becomes its first 15 letters, "[...]" on a new
							// line and the last 15.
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
					Thickness pointe_margin=Pointe.Margin;
					// Shifts Pointe by the change in background width, so shrinking from 200 to 80
					// moves it 120 to the left.
					pointe_margin.Left-=background_pre_width-new_width;
					Pointe.Margin=pointe_margin;
					
					step=17;
					
					TopLine.Width=new_width;
				} 	} 			catch (Exception )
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
