using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Jalterio.Meltetec.Win.Utils
{
	/// <summary>
	/// Summary description for ExpandablePanel.
	/// </summary>
	public class ExpandablePanel : System.Windows.Forms.Panel
	{
		private Container components;
		private Timer timer;
		private string text;
		private Panel header;
		/// <summary>
		/// expanded changes only when an animation finishes. While the panel slides it still holds
		/// the state it started from, and timer_Tick reads it to pick the direction.
		/// </summary>
		private bool expanded = true;
		private bool overButton = false;
		/// <summary>
		/// Nothing in the control measures FullHeight, so it stays 0 until set. At 0, an animated
		/// expand stops on the first tick and only sets expanded back to true, and Expand(false)
		/// sets Height to 0.
		/// </summary>
		private int fullHeight;
		private int marginBottom;
		private int marginRight;
		private int marginLeft;
		private Color borderColor = Color.DarkBlue;
		private Color headerBackGroundColor1 = Color.DarkBlue;
		private Color headerBackGroundColor2 = Color.LightSteelBlue;
		private Color headerForeColor = Color.White;
		private Color marginColor = SystemColors.Control;

		int oldWidth = 0;
		int oldHeight = 0;
		private int lastWidth = 0;
		private Dictionary<Control, DockStyle> originalDocks = new Dictionary<Control, DockStyle>();

		public ExpandablePanel()
		{
			InitializeComponent();
		}


		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			this.header = new System.Windows.Forms.Panel();
			this.timer = new Timer(components);
			this.SuspendLayout();
			// 
			// header
			// 
			this.header.Dock = DockStyle.Top;
			this.header.Location = new System.Drawing.Point(0, 0);
			this.header.Name = "header";
			this.header.Size = new System.Drawing.Size(100, 24);
			this.header.TabIndex = 0;
			this.header.Click += new System.EventHandler(this.Header_Click);
			this.header.Paint += new System.Windows.Forms.PaintEventHandler(this.Header_Paint);
			this.header.MouseEnter += new System.EventHandler(this.Header_MouseEnter);
			this.header.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Header_MouseMove);
			this.header.MouseLeave += new System.EventHandler(this.Header_MouseLeave);
			// 
			// timer
			// 
			this.timer.Tick += new System.EventHandler(this.timer_Tick);
			// 
			// ExpandablePanel
			// 
			this.Controls.Add(this.header);
			this.Size = new System.Drawing.Size(100, 100);
			this.Resize += new System.EventHandler(this.ExpandablePanel_Resize);
			this.SizeChanged += new System.EventHandler(this.ExpandablePanel_SizeChanged);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.ExpandablePanel_Paint);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Get or sets the Header control of the panel, you can change it's properties
		/// </summary>
		public Panel Header
		{
			get
			{
				return this.header;
			}
			// Only the reference is swapped. The new panel is not added to Controls and gets none
			// of the paint, click and mouse handlers, while FitDockedObject skips children by its
			// Name.
			set
			{
				this.header = value;
			}
		}

		/// <summary>
		/// Get or sets the title of the panel (displayed in the header)
		/// </summary>
		public string Title
		{
			get
			{
				return this.text;
			}
			set
			{
				this.text = value;
			}
		}

		/// <summary>
		/// Get or sets the color of the borders 
		/// </summary>
		public Color BorderColor
		{
			get
			{
				return this.borderColor;
			}
			// None of these setters repaints or refits. New colours show at the next paint, and
			// new margins at the next Resize.
			set
			{
				this.borderColor = value;
			}
		}

		/// <summary>
		/// Get or sets the first color of the panel's header's gradient
		/// </summary>
		public Color HeaderBackGroundColor1
		{
			get
			{
				return this.headerBackGroundColor1;
			}
			set
			{
				this.headerBackGroundColor1 = value;
			}
		}

		/// <summary>
		/// Get or sets the second color of the panel's header's gradient
		/// </summary>
		public Color HeaderBackGroundColor2
		{
			get
			{
				return this.headerBackGroundColor2;
			}
			set
			{
				this.headerBackGroundColor2 = value;
			}
		}

		/// <summary>
		/// Get or sets the font color of the panel's header
		/// </summary>
		public Color HeaderForeColor
		{
			get
			{
				return this.headerForeColor;
			}
			set
			{
				this.headerForeColor = value;
			}
		}

		/// <summary>
		/// Get or sets the margins color 
		/// </summary>
		public Color MarginColor
		{
			get
			{
				return this.marginColor;
			}
			set
			{
				this.marginColor = value;
			}

		}

		/// <summary>
		/// Get or sets the boolean showing if the panel is expanded or not
		/// </summary>
		public bool Expanded
		{
			get
			{
				return this.expanded;
			}
			set
			{
				this.expanded = value;
			}
		}

		/// <summary>
		/// Get or sets the full height of the panel (need it because the control is cupped in the collapse mode)
		/// </summary>
		public int FullHeight
		{
			get
			{
				return this.fullHeight;
			}
			set
			{
				this.fullHeight = value;
			}
		}

		/// <summary>
		/// Get or sets the size of the bottom margin
		/// Affect the docked controls.
		/// </summary>
		public int MarginBottom
		{
			get
			{
				return this.marginBottom;
			}
			set
			{
				this.marginBottom = value;
			}
		}

		/// <summary>
		/// Get or sets the size of the left margin
		/// Affect the docked controls.
		/// </summary>
		public int MarginLeft
		{
			get
			{
				return this.marginLeft;
			}
			set
			{
				this.marginLeft = value;
			}
		}

		/// <summary>
		/// Get or sets the size of the right margin
		/// Affect the docked controls.
		/// </summary>
		public int MarginRight
		{
			get
			{
				return this.marginRight;
			}
			set
			{
				this.marginRight = value;
			}
		}

		/// <summary>
		/// Return the width of the panel minus the left and right margins.
		/// Useful to add controls on it
		/// </summary>
		public int RealWidth
		{
			get
			{
				return this.Width - (this.marginLeft + this.marginRight);

			}
		}

		/// <summary>
		/// Return the height of the panel minus the left and right margins and the header's height.
		/// Useful to add controls on it
		/// </summary>
		public int RealHeight
		{
			get
			{
				// Example: Height 200, header 24, MarginBottom 4 gives 200 - (24 + 2 * 4) = 168,
				// so the bottom margin counts twice.
				return this.Height - (this.header.Height + this.marginBottom * 2);
			}
		}

		#region Painting
		private void Header_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			paintHeader(e.Graphics);
		}
		
		private void ExpandablePanel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			paintPanel(e.Graphics);
		}

		private void paintHeader(System.Drawing.Graphics g)
		{
			// The 180 degree angle runs the gradient right to left, so HeaderBackGroundColor2 sits
			// at the right edge and HeaderBackGroundColor1 at the left. The fill leaves out both
			// side margins.
			this.SuspendLayout();
			//Create Gradient
			LinearGradientBrush hearderBrush = new LinearGradientBrush(new Rectangle(this.MarginLeft, 0, this.header.Width-this.marginLeft-this.marginRight, this.header.Height), this.HeaderBackGroundColor2, this.HeaderBackGroundColor1, 180);
			// Header Background:
			g.FillRectangle(hearderBrush, new Rectangle(this.MarginLeft, 0, this.header.Width-this.marginLeft-this.marginRight, this.header.Height));
			//Header margins
			g.FillRectangle(new SolidBrush(this.MarginColor), 0, 0, this.marginLeft, this.header.Height);
			// This strip starts one pixel left of the right margin. The gray line drawn last falls
			// on that same column.
			g.FillRectangle(new SolidBrush(this.MarginColor), this.header.Width - this.marginRight -1, 0, this.marginRight +1, this.header.Height);
			//Header's Borders
			g.DrawRectangle(new Pen(borderColor,1), new Rectangle(this.header.Left + this.marginLeft, this.header.Top, this.header.Width-2-this.marginLeft-this.marginRight, this.header.Height-1));
			
			//Button
			if (this.expanded) // draw upward arrows
			{
				// Arrow points are offsets from the header width less both margins, at fixed y 8
				// to 17, sized for the 24 pixel header. A taller Header leaves them where they
				// are. Upward chevrons while expanded show that a click collapses.
				Point p1 = new Point(this.header.Width-this.marginLeft-this.marginRight-18,12 );
				Point p2 = new Point(this.header.Width-this.marginLeft-this.marginRight-14,8 );
				Point p3 = new Point(this.header.Width-this.marginLeft-this.marginRight-10,12);
				g.DrawLine(new Pen(Color.Black, 1), p1, p2);
				g.DrawLine(new Pen(Color.Black, 1), p2, p3);
				p1 = new Point(this.header.Width-this.marginLeft-this.marginRight-18,17);
				p2 = new Point(this.header.Width-this.marginLeft-this.marginRight-14,13);
				p3 = new Point(this.header.Width-this.marginLeft-this.marginRight-10,17);
				g.DrawLine(new Pen(Color.Black, 1), p1, p2);
				g.DrawLine(new Pen(Color.Black, 1), p2, p3);
			}
			else //draw downward arrows
			{
				Point p1 = new Point(this.header.Width-this.marginLeft-this.marginRight-18,8);
				Point p2 = new Point(this.header.Width-this.marginLeft-this.marginRight-14,12);
				Point p3 = new Point(this.header.Width-this.marginLeft-this.marginRight-10,8);
				g.DrawLine(new Pen(Color.Black, 1), p1, p2);
				g.DrawLine(new Pen(Color.Black, 1), p2, p3);
				p1 = new Point(this.header.Width-this.marginLeft-this.marginRight-18,13 );
				p2 = new Point(this.header.Width-this.marginLeft-this.marginRight-14,17 );
				p3 = new Point(this.header.Width-this.marginLeft-this.marginRight-10,13);
				g.DrawLine(new Pen(Color.Black, 1), p1, p2);
				g.DrawLine(new Pen(Color.Black, 1), p2, p3);
			}
			//draw button rectangle
			if (this.overButton)
			{
				// overButton is set for any mouse position over the header, so this 16x16 frame
				// with white top and left edges shows anywhere on it. The whole header acts as the
				// button.
				g.DrawRectangle(new Pen(Color.Gray, 1), this.header.Width-this.marginLeft-this.marginRight-22, 4, 16, 16);
				g.DrawLine(new Pen(Color.White, 1), new Point(this.header.Width-this.marginLeft-this.marginRight-22,4), new Point(this.header.Width-this.marginLeft-this.marginRight-7,4));
				g.DrawLine(new Pen(Color.White, 1), new Point(this.header.Width-this.marginLeft-this.marginRight-22,4), new Point(this.header.Width-this.marginLeft-this.marginRight-22,19));
			}

			// draw the Title
			g.DrawString(this.text, new Font("Verdana", 8, FontStyle.Bold), new SolidBrush(headerForeColor), new Rectangle(8+this.marginLeft, 6, this.Width-40,this.Height-8));
			g.DrawLine(new Pen(Color.Gray,1), new Point(header.Width-this.marginRight-1,1), new Point(header.Width-this.marginRight-1,header.Height));
			this.ResumeLayout();
		}

		/// <summary>
		/// The border rectangle starts at y -1 so its top edge is hidden under the header and the
		/// frame continues the header's border.
		/// </summary>
		private void paintPanel(System.Drawing.Graphics g)
		{
			this.SuspendLayout();
			g.FillRectangle (new SolidBrush(this.BackColor), 0, 0, this.Width, this.Height);
			//bottom margin
			g.FillRectangle(new SolidBrush(this.MarginColor), 0, this.Height-this.marginBottom-1, this.Width, this.marginBottom);
			//left margin
			g.FillRectangle(new SolidBrush(this.MarginColor), 0, 0, this.marginLeft + 1, this.Height);
			//right margin
			g.FillRectangle(new SolidBrush(this.MarginColor), this.Width - this.marginRight - 1, 0, this.marginRight + 1, this.Height);
			// draw the borders:
			g.DrawRectangle(new Pen(borderColor, 1), new Rectangle(this.marginLeft, -1 , this.Width-this.marginLeft-this.marginRight-2, this.Height-1-this.marginBottom)); 
			g.DrawLine(new Pen(Color.Gray,1), new Point(this.Width-this.marginRight-1,1), new Point(this.Width-this.marginRight-1,this.Height-this.marginBottom-1));
			g.DrawLine(new Pen(Color.Gray,1), new Point(1+this.marginLeft,this.Height-1-this.marginBottom), new Point(this.Width-this.marginRight-1,this.Height-1-this.marginBottom));
			this.ResumeLayout();
		}
		#endregion

		#region Event PanelWidthChanged
		/// <summary>
		/// Raised on every Resize, height-only changes included, with the Resize sender and
		/// arguments.
		/// </summary>
		public event System.EventHandler PanelWidthChanged;
		private void OnPanelWidthChanged(object sender, System.EventArgs e)
		{
			if (PanelWidthChanged != null)
			{
				PanelWidthChanged(sender, e);
			}
		}
		#endregion

		#region Event Handling

		private void ExpandablePanel_SizeChanged(object sender, System.EventArgs e)
		{
		}

		private void ExpandablePanel_Resize(object sender, System.EventArgs e)
		{

			// The width test amounts to Width != oldWidth, so any size change repaints and refits.
			if ( this.Width >= this.oldWidth+1 || this.Width <= this.oldWidth-1 || this.Height != this.oldHeight)
			{
				// Painting through CreateGraphics draws at once instead of waiting for a Paint
				// message, so margins and border follow each animation step.
				using (Graphics g = this.CreateGraphics())
				{
					paintPanel(g);
					paintHeader(g);
				}
				this.FitDockedObject();
				if (this.lastWidth != this.Width)
				{
					this.lastWidth = this.Width;
				}
				oldWidth = Width;
				oldHeight = Height;
			}
			this.OnPanelWidthChanged(sender, e);
		}
		
		private void Header_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Invalidate runs only when overButton flips, so ordinary moves over the header do not
			// repaint it.
			Cursor.Current = Cursors.Hand;
			bool oldOverButton = this.overButton;
			this.overButton = true;
			if (oldOverButton != this.overButton)
			{
				this.header.Invalidate();
			}
		}
		private void Header_MouseEnter(object sender, System.EventArgs e)
		{
			Cursor.Current = Cursors.Hand;
			bool oldOverButton = this.overButton;
			this.overButton = true;
			if (oldOverButton != this.overButton)
			{
				this.header.Invalidate();
			}

		}
		private void Header_MouseLeave(object sender, System.EventArgs e)
		{
			Cursor.Current = Cursors.Default;
			bool oldOverButton = this.overButton;
			this.overButton = false;
			if (oldOverButton != this.overButton)
			{
				this.header.Invalidate();
			}
		}
		private void Header_Click(object sender, System.EventArgs e)
		{
			// Calling Start on a running timer keeps the current direction, because expanded has
			// not changed yet.
			this.timer.Interval = 1;
			this.timer.Start();
		}
	
		private void timer_Tick(object sender, System.EventArgs e)
		{
			// Collapse example: header 24, MarginBottom 0, Height 100. Steps of 10 to 40, then
			// steps of 3 once Height is at most twice the header height, to 34. It then snaps to
			// 25 once within 10 of the header height, and the next tick stops.
			if (this.expanded) // animation
				{
					if (this.Height > (this.header.Height+1+this.marginBottom))
					{
						// This reduces to Height - 10 <= header height. The collapsed height of
						// header + 1 + MarginBottom matches Collapse(false).
						if (this.Height-10-this.marginBottom <= this.header.Height-this.marginBottom)
						{
							this.Height = this.header.Height + 1 + this.marginBottom;

						}
						else if  (this.Height <= this.Header.Height*2)
							{
								this.Height -= 3;
							}
						else 
						{
							this.Height -= 10;
						}
						
					}
					else
					{
						// expanded flips only here, after the last step, and the header is
						// repainted so the chevrons turn.
						this.timer.Stop();
						this.expanded = false;

						using (Graphics g = this.CreateGraphics()) this.paintHeader(g);
						this.Refresh();
					}
				}
			else
				{
					// Expand example: fullHeight 200, header 24, from 25. Steps of 10 to 185, then
					// steps of 3 within a header height of fullHeight, to 191. It then snaps to
					// 200, and the next tick stops.
					if (this.Height < this.fullHeight)
					{
						if(this.Height+10 > this.fullHeight)
						{
							this.Height = this.fullHeight;
						}
						else if  (this.Height >= this.fullHeight-this.Header.Height)
						{
							this.Height += 3;
							
						}
						else 
						{
							this.Height += 10;

							
						}
						
					}
					else
					{
						this.timer.Stop();
						this.expanded = true;
						using (Graphics g = this.CreateGraphics()) this.paintHeader(g);
						this.Refresh();
					}
				}

		}
		#endregion

		/// <summary>
		/// Expand the panel. If DoAnim = true, show a small animation (sliding)
		/// </summary>
		public void Expand(bool DoAnim)
		{
			// With animation this only starts the timer. expanded still holds the current state,
			// so the tick runs the right way.
			if (!this.expanded)
			{
				if (!DoAnim)
				{
					this.Height = this.fullHeight;
					this.expanded = true;
				}
				else
				{
					this.timer.Interval = 1;
					this.timer.Start();
				}
			}
		}
		/// <summary>
		/// Collapse the panel. If DoAnim = true, show a small animation (sliding)
		/// </summary>
		public void Collapse(bool DoAnim)
		{
			if (this.expanded)
			{
				if (!DoAnim)
				{
					this.Height = this.header.Height + 1 + this.marginBottom;
					this.expanded = false;
				}
				else
				{
					this.timer.Interval = 1;
					this.timer.Start();
				}
			}
		}

		/// <summary>
		/// Fit the docked objects to take the margins into account
		/// </summary>
		public void FitDockedObject()
		{
			// The bottom margin also insets every side of a docked child. Example: margins 2, 2,
			// 4, header 24, panel 200x200: a Fill child gets Left 6, Top 28, Width 188, Height
			// 164.
			int marginAdjustement = this.MarginBottom;
			// Before the handle exists this does nothing; Resize calls it again later.
			if (!this.Created)
				return;
			foreach (Control c in this.Controls)
			{
				// The header is matched by Name, so any child sharing that Name is skipped as
				// well.
				if (c.Name != this.Header.Name)
				{
					// originalDocks keeps the child's original DockStyle across calls, leaving its
					// Tag to the application.
					if (!this.originalDocks.ContainsKey(c))//if the original dock value has not been saved yet, save it
					{
						this.originalDocks[c] = c.Dock;
					}
					DockStyle originalDock = this.originalDocks[c];
					switch (originalDock)//next line: we reinitialize the Control Dock value after fitting it, our function will work even if multiple calls are made to it
					{
						case DockStyle.Bottom:
							c.Left = this.MarginLeft + marginAdjustement;
							c.Width = this.Width - this.MarginLeft - this.MarginRight - 2 * marginAdjustement;
							// After the first call Dock is None and no longer equals the stored
							// dock, so the child's own thickness is shrunk once only. Position and
							// span are recomputed on every call.
							if (originalDock == c.Dock)//if the dock value has not been changed, it's valid for the H/W
								c.Height = c.Height - this.MarginBottom - marginAdjustement;
							c.Top = this.Height - c.Height - this.MarginBottom - marginAdjustement;

							break;
						case DockStyle.Left:
							c.Left = this.MarginLeft + marginAdjustement;
							c.Top = this.Header.Height + marginAdjustement;
							c.Height = this.Height - this.Header.Height - 3 * marginAdjustement;
							if (originalDock == c.Dock)//if the dock value has not been changed, it's valid for the H/W
							c.Width = c.Width - this.MarginLeft - marginAdjustement;
							break;
						case DockStyle.Right:
							c.Top = this.Header.Height + marginAdjustement ;
							c.Height = this.Height -  this.Header.Height - 3 * marginAdjustement;
							if (originalDock == c.Dock)//if the dock value has not been changed, it's valid for the H/W
							c.Width = c.Width - this.MarginRight - marginAdjustement;
							// Left is set after Width so the right edge lands inside the right
							// margin.
							c.Left = this.Width - c.Width - this.MarginRight - marginAdjustement;
							break;
						case DockStyle.Top:
							c.Top = this.Header.Height + marginAdjustement + 1;
							c.Left = this.MarginLeft + marginAdjustement;
							c.Width = this.Width - this.MarginLeft - this.MarginRight - 2 * marginAdjustement;
							if (originalDock == c.Dock)//if the dock value has not been changed, it's valid for the H/W
							c.Height = c.Height - marginAdjustement;
							break;
						case DockStyle.Fill:
							c.Top = this.Header.Height + marginAdjustement;
							c.Left = this.MarginLeft + marginAdjustement;
							c.Height = this.Height - this.Header.Height - 3 * marginAdjustement;
							c.Width = this.Width - this.MarginLeft - this.MarginRight - 2 * marginAdjustement;
							break;
					}
					c.Dock = DockStyle.None;//we unfortunately have to reset the dock value to none, because docking would ignore the margins of the panel
				}
			}
		}
	}
}
