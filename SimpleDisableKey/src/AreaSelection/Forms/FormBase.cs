/*
 * Gives derived forms the shared icon and full repainting on resize, and turns off any wait cursor
 * once loading ends. ArrangeControls, when called, walks the control tree for any UI culture other
 * than exactly "en". It copies each control's Name and Text into its accessibility properties. For
 * check boxes, labels and radio buttons whose right edge reaches a control beside them, it ends
 * the width 5 pixels short of that control, turns on ellipsis and shows the full text in a
 * tooltip. ArrangeChildControls repeats this work one container level at a time.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AreaSelection.Forms;

namespace AreaSelection.Forms
{
	public class FormBase : Form
	{		
		private bool completedLoad = false;
		/// <summary>
		/// Created by ArrangeControls and released by Dispose.
		/// </summary>
		private ToolTip toolTip1 = null;
		private System.ComponentModel.IContainer components = null;


		public FormBase()
		{		
			InitializeComponent();
			Icon = ImageResources.keyboard_key;			
			this.SetStyle(ControlStyles.ResizeRedraw, true);			
			this.ResizeRedraw = true;
		}
		
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			base.OnPaintBackground(e);
		}
		
		protected override void OnLoad(EventArgs e)
		{			
			try
			{			
				base.OnLoad(e);
				
				foreach(Control control in Controls)
				{
					if(control is Button)
					{
						if(control.Name == "btnOK"){}
						else if(control.Name == "btnCancel"){}
						
					}
				}
			}
			catch(Exception ex)
			{				
				SimpleDisableKey.Module.ShowError(ex);
			}
			finally
			{
				// Runs even when loading throws, so the wait cursor is cleared in every case.
				Cursor.Current = null;                
				Application.UseWaitCursor = false;
				completedLoad = true;
			}
		}
		
		private void FormBase_Activated(object sender, EventArgs e)
		{
		}
		
		protected override void OnActivated(EventArgs e)
		{
			base.OnActivated(e);
		}
		
		public void ArrangeControls()
		{
			// The tooltip of an earlier call is released before it is replaced.
			if(toolTip1 != null) toolTip1.Dispose();
			toolTip1 = new ToolTip();
			
			// The full culture name is compared, so "en-US" differs from "en" and still gets
			// arranged; only the neutral "en" culture skips it.
			if(System.Threading.Thread.CurrentThread.CurrentUICulture.ToString() != "en")
			{
				for(int i = 0;i < Controls.Count;i++)
				{
					Controls[i].AccessibleName = Controls[i].Name;
					Controls[i].AccessibleDescription = Controls[i].Text;
				}
				
				for(int i = 0;i < Controls.Count;i++)
				{
					// Children are handled before the type check, so containers such as group
					// boxes get their contents arranged too.
					ArrangeChildControls(Controls[i]);
					if(((Controls[i] is CheckBox) || (Controls[i] is Label) || (Controls[i] is RadioButton)) == false)
					{
						continue;
					}
					// Position and height are saved here and written back after AutoSize is turned
					// off, so only the width changes.
					int left = Controls[i].Left;
					int top = Controls[i].Top;
					int height = Controls[i].Height;
					
					for(int j = 0;j < Controls.Count;j++)
					{
						if(i == j) continue;
						
						// Matches a control j that starts right of i's left edge but no further
						// than i's right edge. Vertically, j must either start inside i and end at
						// or below i's bottom, or cover i's whole height.
						if(Controls[j].Left > Controls[i].Left && Controls[i].Right >= Controls[j].Left 
						   && ((Controls[j].Top >= Controls[i].Top && Controls[j].Bottom >= Controls[i].Bottom && Controls[j].Top <= Controls[i].Bottom)
						      || (Controls[j].Top <= Controls[i].Top && Controls[j].Bottom >= Controls[i].Bottom)))
						{
							
							if(Controls[i] is CheckBox)
							{
								CheckBox checkBox = (Controls[i] as CheckBox);
								checkBox.AutoSize = false;
								checkBox.Left = left;
								checkBox.Top = top;
								// Example: a check box at Left 10 with Right 130 and a text box at
								// Left 100 gives a width of 100 - 10 - 5 = 85.
								checkBox.Width = Controls[j].Left - Controls[i].Left - 5;
								checkBox.Height = height;
								checkBox.AutoEllipsis = true;
							}
							else if(Controls[i] is Label)
							{
								Label label = (Controls[i] as Label);
								label.AutoSize = false;
								label.Left = left;
								label.Top = top;
								label.Width = Controls[j].Left - Controls[i].Left - 5;
								label.Height = height;								
								label.AutoEllipsis = true;
							}
							else if(Controls[i] is RadioButton)
							{
								RadioButton radioButton = (Controls[i] as RadioButton);
								radioButton.AutoSize = false;
								radioButton.Left = left;
								radioButton.Top = top;
								radioButton.Width = Controls[j].Left - Controls[i].Left - 5;
								radioButton.Height = height;
								radioButton.AutoEllipsis = true;
							}							
							// With no break in this loop, every matching neighbour is applied in
							// turn, so the last one in Controls order sets the width.
							toolTip1.SetToolTip(Controls[i], Controls[i].Text);
						}
					}
				}
			}
		}
		
		private void ArrangeChildControls(Control c)
		{
			for(int i = 0;i < c.Controls.Count;i++)
			{
				c.Controls[i].AccessibleName = c.Controls[i].Name;
				c.Controls[i].AccessibleDescription = c.Controls[i].Text;
			}
			
			for(int i = 0;i < c.Controls.Count;i++)
			{
				ArrangeChildControls(c.Controls[i]);
				if(((c.Controls[i] is CheckBox) || (c.Controls[i] is Label) || (c.Controls[i] is RadioButton)) == false)
				{
					continue;
				}
				int left = c.Controls[i].Left;
				int top = c.Controls[i].Top;
				int height = c.Controls[i].Height;
				
				for(int j = 0;j < c.Controls.Count;j++)
				{
					if(i == j) continue;
					
					if(c.Controls[j].Left > c.Controls[i].Left && c.Controls[i].Right >= c.Controls[j].Left 
					   && ((c.Controls[j].Top >= c.Controls[i].Top && c.Controls[j].Bottom >= c.Controls[i].Bottom && c.Controls[j].Top <= c.Controls[i].Bottom)
					      || (c.Controls[j].Top <= c.Controls[i].Top && c.Controls[j].Bottom >= c.Controls[i].Bottom)))
					{
						if(c.Controls[i] is CheckBox)
						{
							CheckBox checkBox = (c.Controls[i] as CheckBox);
							checkBox.AutoSize = false;
							checkBox.Left = left;
							checkBox.Top = top;
							checkBox.Width = c.Controls[j].Left - c.Controls[i].Left - 5;
							checkBox.Height = height;								
							checkBox.AutoEllipsis = true;
						}							
						else if(c.Controls[i] is Label)
						{
							Label label = (c.Controls[i] as Label);
							label.AutoSize = false;
							label.Left = left;
							label.Top = top;
							label.Height = height;		
							label.Width = c.Controls[j].Left - c.Controls[i].Left - 5;								
							label.AutoEllipsis = true;
						}
						else if(c.Controls[i] is RadioButton)
						{
							RadioButton radioButton = (c.Controls[i] as RadioButton);
							radioButton.AutoSize = false;
							radioButton.Left = left;
							radioButton.Top = top;
							radioButton.Width = c.Controls[j].Left - c.Controls[i].Left - 5;
							radioButton.Height = height;								
							radioButton.AutoEllipsis = true;
						}							
						
						
						toolTip1.SetToolTip(c.Controls[i], c.Controls[i].Text);
						// Stops at the first matching neighbour, so at this level the earliest one
						// in Controls order sets the width.
						break;
					}
				}
			}
		}
		
		
		
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
				// Releases the tooltip made by the last ArrangeControls call.
				if(toolTip1 != null) toolTip1.Dispose();
			}
			
			base.Dispose( disposing );
		}
		
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// CustomForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(203, 56);
			this.Name = "CustomForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "CustomForm";
			this.Activated += new System.EventHandler(this.FormBase_Activated);			
			this.ResumeLayout(false);
		}
		
	}	
}
