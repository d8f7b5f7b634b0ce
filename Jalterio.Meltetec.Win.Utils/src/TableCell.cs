/*
 * A Label-based cell control that switches its back colour, fore colour, image and borders among
 * three optional appearances: normal, mouse-over and activated. Activated outranks mouse-over, and
 * mouse-over outranks normal. Mouse enter and leave, clicks and Activate/DeActivate set the state
 * flags, then call the Draw helpers, which recompute each aspect from those flags. Appearances
 * obtained through the properties or the appearance constructor are subscribed to, so editing one
 * of their values redraws the matching aspect. OnPaint adds ellipsis trimming, borders, and a
 * focus outline that spans the whole parent row when its table uses full-row selection.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;

namespace Jalterio.Meltetec.Win.Utils
{
	public class TableCell : System.Windows.Forms.Label
	{
		/// <summary>
		/// The three appearance sets may stay null, meaning that state has no styling of its own;
		/// the paint and draw code checks these fields for null, while the properties below create
		/// them on demand.
		/// </summary>
		protected TableCellAppearance mouseOverAppearance;
		protected TableCellAppearance normalAppearance;
		protected TableCellAppearance activateAppearance;
		protected Color focusColor;
		protected Point cellCoordinate;
		protected TableRow parentRow;
		/// <summary>
		/// When true, a mouse press gives the cell focus, and entering or leaving focus repaints it
		/// so the focus rectangle follows.
		/// </summary>
		protected bool canReceiveFocus = false;
		protected int colSpan = 1;
		protected int rowSpan = 1;
		protected bool resizable = false;
		/// <summary>
		/// State flags read by OnPaint and every Draw helper; activated outranks inMouseOver, which
		/// outranks the normal appearance.
		/// </summary>
		protected bool activated = false;
		protected bool inMouseOver = false;
		#region Public Events
		public event System.EventHandler ActivateBegin;
		public event System.EventHandler ActivateLost;
		/// <summary>
		/// Hides Control.KeyPress with a KeyEventHandler that ProcessDialogKey raises for every
		/// dialog key, before the key is handled.
		/// </summary>
		public new event System.Windows.Forms.KeyEventHandler KeyPress;
		#endregion
		#region Public Properties
		public int ColSpan
		{
			get
			{
				return this.colSpan;
			}
			set
			{
				this.colSpan = value;
			}
		}
		/// <summary>
		/// Values below 1 are stored as 1, so 0 or -3 become 1; ColSpan above keeps whatever it is
		/// given.
		/// </summary>
		public int RowSpan
		{
			get
			{
				return this.rowSpan;
			}
			set
			{
				if (value < 1)
				{
					this.rowSpan = 1;
				}
				else
				{
					this.rowSpan = value;
				}
			}
		}
		public bool Resizable
		{
			get{return this.resizable;}
			set{this.resizable = value;}
		}
		public bool CanReceiveFocus
		{
			get{return this.canReceiveFocus;}
			set{this.canReceiveFocus = value;}
		}
		public Point CellCoordinate
		{
			get{return this.cellCoordinate;}
			set{this.cellCoordinate = value;}
		}
		/// <summary>
		/// The getter creates and subscribes an empty appearance on first use. The setter
		/// subscribes whatever it receives: null throws at the subscription, and assigning the same
		/// instance again adds a second subscription. It does not redraw straight away.
		/// </summary>
		public TableCellAppearance AppearanceOver
		{
			get
			{
				if(this.mouseOverAppearance == null)
				{
					this.mouseOverAppearance = new TableCellAppearance();
					mouseOverAppearance.ValueChangeAppearance += new ValueChangeAppearanceHandler(ValueChangeAppearance);
				}
				return this.mouseOverAppearance;
			}
			set
			{
				this.mouseOverAppearance = value;
				mouseOverAppearance.ValueChangeAppearance += new ValueChangeAppearanceHandler(ValueChangeAppearance);
			}
		}
		/// <summary>
		/// Same lazy creation and subscription as AppearanceOver, for the activated state.
		/// </summary>
		public TableCellAppearance AppearanceActivate
		{
			get
			{
				if(this.activateAppearance == null)
				{
					this.activateAppearance = new TableCellAppearance();
					activateAppearance.ValueChangeAppearance += new ValueChangeAppearanceHandler(ValueChangeAppearance);
				}
				return this.activateAppearance;
			}
			set
			{
				this.activateAppearance = value;
				activateAppearance.ValueChangeAppearance += new ValueChangeAppearanceHandler(ValueChangeAppearance);
			}
		}
		/// <summary>
		/// Same lazy creation and subscription as AppearanceOver, for the resting state.
		/// </summary>
		public TableCellAppearance NormalAppearance
		{
			get
			{
				if(this.normalAppearance == null)
				{
					this.normalAppearance = new TableCellAppearance();
					normalAppearance.ValueChangeAppearance += new ValueChangeAppearanceHandler(ValueChangeAppearance);
				}
				return this.normalAppearance;
			}
			set
			{
				this.normalAppearance = value;
				normalAppearance.ValueChangeAppearance += new ValueChangeAppearanceHandler(ValueChangeAppearance);
			}
		}
		public TableRow ParentRow
		{
			get{return this.parentRow;}
			set{this.parentRow = value;}
		}
		// Pour faire un PrintString avec couper du texte à l'aide des ...
		private StringTrimming stringTrimming = StringTrimming.None;
		/// <summary>
		/// Any value other than None makes OnPaint draw the text itself, and it then always uses
		/// EllipsisCharacter trimming, whatever value was chosen here.
		/// </summary>
		public StringTrimming Trimming
		{
			set { stringTrimming = value; }
			get { return stringTrimming; }
		}

		/// <summary>
		/// Returns the text only when it would be cut off. It measures the text with a temporary
		/// Graphics, so text measuring 120 px in a 100 px wide cell returns Text, and text that
		/// fits returns an empty string.
		/// </summary>
		public virtual string ToolTip
		{
			get
			{
				Graphics g = this.CreateGraphics();
				if(g.MeasureString(this.Text, this.Font).Width > this.Width)
				{
					g.Dispose();
					return this.Text;
				}
				else
				{
					g.Dispose();
					return "";
				}
			}
		}


		#endregion
		// Required designer variable.
		private System.ComponentModel.Container components = null;

		public TableCell()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			InitializeTableCell();
		}

		/// <summary>
		/// Only the back colour of the given appearance is copied to the control now; fore colour
		/// and image wait for the next Draw call. A null argument gets an empty appearance, and
		/// either one is subscribed before InitializeTableCell runs.
		/// </summary>
		public TableCell(TableCellAppearance normalAppearance)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			if(normalAppearance != null)
			{
				this.normalAppearance = normalAppearance;
				this.BackColor = normalAppearance.BackColor;
			}
			else
			{
				this.normalAppearance = new TableCellAppearance();
			}
			this.normalAppearance.ValueChangeAppearance += new ValueChangeAppearanceHandler(ValueChangeAppearance);
			InitializeTableCell();
		}
		protected void InitializeTableCell()
		{
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		protected void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

		#endregion

		protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
		{

			// Test si le texte doit etre trimé
			if (this.stringTrimming != StringTrimming.None)
			{
				// Alignment is read from the ContentAlignment name: MiddleRight contains "Middle"
				// but neither "Left" nor "Center", so the text is centred vertically and placed at
				// the far side horizontally.
				StringFormat sf = new StringFormat();
				// Réglage de l'alignement horizontal
				if (this.TextAlign.ToString().IndexOf("Left") != -1)
					sf.Alignment = StringAlignment.Near;
				else if (this.TextAlign.ToString().IndexOf("Center") != -1)
					sf.Alignment = StringAlignment.Center;
				else
					sf.Alignment = StringAlignment.Far;
				// Réglage de l'alignement vertical
				if (this.TextAlign.ToString().IndexOf("Top") != -1)
					sf.LineAlignment = StringAlignment.Near;
				else if (this.TextAlign.ToString().IndexOf("Middle") != -1)
					sf.LineAlignment = StringAlignment.Center;
				else
					sf.LineAlignment = StringAlignment.Far;

				// Réglage des valeurs pour le "trimage"
				sf.Trimming = StringTrimming.EllipsisCharacter;
				// NoWrap keeps the text on one line, so an overlong text ends in an ellipsis
				// rather than wrapping.
				sf.FormatFlags = StringFormatFlags.NoWrap;

				// Impression du texte
				pe.Graphics.DrawString(this.Text, this.Font, new SolidBrush(this.ForeColor),
					new RectangleF(new Point(0,0),new Size(this.Width, this.Height)), sf);

				// Impression de l'icone si il y en a une
				if (this.ImageIndex >= 0)
				{
					// The icon is drawn at its own size in the top-right corner, whatever
					// ImageAlign says; an ImageList must be set whenever ImageIndex is 0 or more.
					Image iconMax = this.ImageList.Images[this.ImageIndex];
					Rectangle iconRect = new System.Drawing.Rectangle(ClientSize.Width - iconMax.Width, 0, iconMax.Width, iconMax.Height);
					pe.Graphics.DrawImage(iconMax, iconRect);
				}
			}
			else
			{
				base.OnPaint (pe);
			}
			// Borders follow the same priority as the colours, but the presence of a Borders
			// object decides the choice: an activated cell whose activate appearance has no
			// borders falls through to the mouse-over or normal borders.
			if(activated && activateAppearance != null && activateAppearance.Borders != null)
			{
				activateAppearance.Borders.Draw(pe.Graphics, new Rectangle(new Point(0,0), this.Size));
			}
			else if(inMouseOver && mouseOverAppearance != null && mouseOverAppearance.Borders != null)
			{
				mouseOverAppearance.Borders.Draw(pe.Graphics, new Rectangle(new Point(0,0), this.Size));
			}
			else if(normalAppearance != null && normalAppearance.Borders != null)
			{
				normalAppearance.Borders.Draw(pe.Graphics, new Rectangle(new Point(0,0), this.Size));
			}
			if(this.parentRow != null && this.parentRow.Focused && this.parentRow.ParentTable != null && this.parentRow.ParentTable.FullRowSelect)
			{
				
				// The row rectangle is shifted into this cell's coordinates. With the row at (0,
				// 40) and the cell at (80, 40), the origin becomes (-80, 0), so each cell paints
				// its own slice of one dashed outline around the row.
				Rectangle rect = new Rectangle(new Point(this.parentRow.Left - this.Left, this.parentRow.Top - this.Top), this.parentRow.Size);
				Pen p = new Pen(this.ForeColor, 1);
				p.DashStyle = DashStyle.Dash;
				pe.Graphics.DrawRectangle(p, rect);
			}
			else if(this.Focused)
			{
				// The width and height are reduced by 1 so that the right and bottom edges fall
				// inside the client area: a 100 px wide cell gets x from 0 to 99.
				pe.Graphics.DrawRectangle( new Pen(this.ForeColor, 1), new Rectangle(new Point(0,0), new Size(this.Width -1, this.Height -1)));
			}
		}

		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			base.OnPaintBackground (pevent);
			// Color.Empty is the default value of the row's gradient field, so rows that never set
			// a gradient keep the plain background. Otherwise the client area is filled top to
			// bottom, from BackColor to the row's gradient colour.
			if(this.parentRow != null && this.parentRow.VerticalGradientColor != Color.Empty)
			{
				Rectangle loc2 = this.ClientRectangle;
				// Create a vertical gradient brush
				LinearGradientBrush brush = new 
					LinearGradientBrush(loc2, this.BackColor, parentRow.VerticalGradientColor, 
					LinearGradientMode.Vertical); 
				// Fill the client area with the brush; painting stays within pevent.ClipRectangle
				pevent.Graphics.FillRectangle(brush, loc2); 
			}		
		}

		private void measureString()
		{
		}

		/// <summary>
		/// This overload always raises ActivateLost when an activate appearance exists.
		/// </summary>
		public void DeActivate()
		{
			this.OnDeactivate(true);
		}
		public void DeActivate(bool raiseEvent)
		{
			this.OnDeactivate(raiseEvent);
		}
		public void Activate(bool raiseEvent)
		{
			this.OnActivate(raiseEvent);
		}

		/// <summary>
		/// KeyPress fires for every dialog key. Enter on a focused cell then behaves as a click and
		/// is consumed. Left and Right return false, which skips the base dialog-key handling for
		/// arrows.
		/// </summary>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			if(KeyPress != null)
			{
				KeyPress(this, new KeyEventArgs(keyData));
			}

			if(this.Focused && keyData == Keys.Enter)
			{
				this.OnClick(new EventArgs());
				return true;
			}
			else if(keyData == Keys.Right || keyData == Keys.Left)
			{
				return false;
			}
			else
			{
				return base.ProcessDialogKey(keyData);
			}
		}
		

		public new bool TabStop
		{
			get
			{
				return base.TabStop;
			}
			set
			{
				base.TabStop = value;
				// A Label is not selectable by default, so the Selectable style is switched along
				// with TabStop to let the cell actually take focus.
				this.SetStyle(ControlStyles.Selectable, value);
			}
		}

		protected override void OnMouseEnter(System.EventArgs e)
		{
			// The flag is set before redrawing, because the Draw helpers choose the appearance
			// from it. Only the aspects the mouse-over appearance defines are refreshed.
			this.inMouseOver = true;
			if(mouseOverAppearance != null)
			{
				if(mouseOverAppearance.BackColor != Color.Empty)
				{
					this.DrawBackColor();
				}
				if(mouseOverAppearance.ImageIndex != -1)
				{
					this.DrawImage();
				}
				if(mouseOverAppearance.Borders != null)
				{
					this.Invalidate();
				}
				if(mouseOverAppearance.ForeColor != Color.Empty)
				{
					this.DrawForeColor();
				}
			}
			base.OnMouseEnter (e);
		}

		protected override void OnMouseLeave(System.EventArgs e)
		{
			// Clearing the flag first lets each Draw helper fall back to the activated or normal
			// values.
			this.inMouseOver = false;
			if(mouseOverAppearance != null)
			{
				if(mouseOverAppearance.BackColor != Color.Empty)
				{
					this.DrawBackColor();
				}
				if(mouseOverAppearance.ImageIndex != -1)
				{
					this.DrawImage();
				}
				if(mouseOverAppearance.Borders != null)
				{
					this.Invalidate();
				}
				if(mouseOverAppearance.ForeColor != Color.Empty)
				{
					this.DrawForeColor();
				}
			}

			base.OnMouseLeave (e);
		}

		protected override void OnClick(System.EventArgs e)
		{
			
			// A click activates the cell and raises ActivateBegin only when an activate appearance
			// exists.
			if(activateAppearance != null)
			{
				this.OnActivate(true);
			}
			base.OnClick(e);
		}

		protected override void OnEnter(System.EventArgs e)
		{
			if(this.canReceiveFocus)
			{
				// Repainting makes OnPaint add or drop the focus rectangle.
				this.Invalidate();
			}
			base.OnEnter (e);
		}

		protected override void OnLeave(System.EventArgs e)
		{
			if(this.canReceiveFocus)
			{
				this.Invalidate();
			}
			base.OnLeave (e);
		}		

		protected override void OnMouseDown(MouseEventArgs e)
		{
			if(this.canReceiveFocus)
			{
				base.Focus();
			}
			base.OnMouseDown (e);
		}

		protected void OnActivate(bool raiseEvent)
		{
				// The flag is set even without an activate appearance, so a later mouse-over or
				// normal redraw still knows the cell is active. The redraw and the event need that
				// appearance.
				activated = true;
				if(this.activateAppearance != null)
				{
					if(activateAppearance.BackColor != Color.Empty)
					{
						this.DrawBackColor();
					}
					if(activateAppearance.ImageIndex != -1)
					{
						this.DrawImage();
					}
					if(activateAppearance.Borders != null)
					{
						this.Invalidate();
					}
					if(activateAppearance.ForeColor != Color.Empty)
					{
						this.DrawForeColor();
					}
					if(this.ActivateBegin != null)
					{
						// TableRow.Activate passes false, so activating a whole row raises no
						// per-cell events.
						if(raiseEvent)
						{
							this.ActivateBegin(this, new EventArgs());
						}
					}
				}
		}
		protected void OnDeactivate(bool raiseEvent)
		{
			activated = false;
			if(activateAppearance != null)
			{
				if(activateAppearance.BackColor != Color.Empty)
				{
					this.DrawBackColor();
				}
				if(activateAppearance.ImageIndex != -1)
				{
					this.DrawImage();
				}
				if(activateAppearance.Borders != null)
				{
					this.Invalidate();
				}
				if(activateAppearance.ForeColor != Color.Empty)
				{
					this.DrawForeColor();
				}
				if(this.ActivateLost != null)
				{
					if(raiseEvent)
					{
						this.ActivateLost(this, new EventArgs());
					}
				}
			}
		}

		/// <summary>
		/// One handler serves all three appearances and ignores which one changed, because the Draw
		/// helpers recompute the visible value from the state flags. A change to an appearance that
		/// is not currently in effect therefore leaves the display as it was.
		/// </summary>
		private void ValueChangeAppearance(object sender, EventArgs e, AppearanceValueChanged valueChanged)
		{
			if(valueChanged == AppearanceValueChanged.BackColor)
			{
				this.DrawBackColor();
			}
			else if(valueChanged == AppearanceValueChanged.ForeColor)
			{
				this.DrawForeColor();
			}
			else if(valueChanged == AppearanceValueChanged.ImageIndex)
			{
				this.DrawImage();
			}
			else if(valueChanged == AppearanceValueChanged.Borders)
			{
				this.Invalidate();				
			}
		}

		private void DrawBackColor()
		{
			// Empty colours fall through: an activated cell whose activate back colour is Empty,
			// while the mouse is over it with a mouse-over colour set, shows the mouse-over
			// colour. If all are Empty, BackColor is left unchanged.
			if(this.activated && this.activateAppearance != null && this.activateAppearance.BackColor != Color.Empty)
			{
				this.BackColor = this.activateAppearance.BackColor;
			}
			else if(this.inMouseOver && this.mouseOverAppearance != null && this.mouseOverAppearance.BackColor != Color.Empty)
			{
				this.BackColor = this.mouseOverAppearance.BackColor;
			}
			else if(this.normalAppearance != null && this.normalAppearance.BackColor != Color.Empty)
			{
				this.BackColor = this.normalAppearance.BackColor;
			}
		}

		/// <summary>
		/// As in DrawBackColor, empty colours fall through to the next state, and if all are empty
		/// ForeColor is left unchanged.
		/// </summary>
		private void DrawForeColor()
		{
			if(this.activated && this.activateAppearance != null && this.activateAppearance.ForeColor != Color.Empty)
			{
				this.ForeColor = this.activateAppearance.ForeColor;
			}
			else if(this.inMouseOver && this.mouseOverAppearance != null && this.mouseOverAppearance.ForeColor != Color.Empty)
			{
				this.ForeColor = this.mouseOverAppearance.ForeColor;
			}
			else if(this.normalAppearance != null && this.normalAppearance.ForeColor != Color.Empty)
			{
				this.ForeColor = this.normalAppearance.ForeColor;
			}
		}

		/// <summary>
		/// Unlike DrawBackColor the last branch is unconditional, so the normal appearance's -1,
		/// or no normal appearance, clears the image.
		/// </summary>
		private void DrawImage()
		{
			if(activated && this.activateAppearance != null && this.activateAppearance.ImageIndex != -1)
			{
				this.ImageIndex = this.activateAppearance.ImageIndex;
			}
			else if(inMouseOver && this.mouseOverAppearance != null && this.mouseOverAppearance.ImageIndex != -1)
			{
				this.ImageIndex = this.mouseOverAppearance.ImageIndex;
			}
			else
			{
				this.ImageIndex = this.normalAppearance != null ? this.normalAppearance.ImageIndex : -1;
			}
		}
	}
}
