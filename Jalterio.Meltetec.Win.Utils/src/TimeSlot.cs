/*
 * A schedule cell that shows either an appointment or a free slot, built on the table cell's
 * appearance switching. Constructing it loads a text dictionary named after the runtime type,
 * which supplies the tooltip format strings. The enabled flag, given to the first constructor or
 * to SetEnabled, decides whether the slot gets borders, a mouse-over image, focus and an
 * activation colour, and whether ToolTip returns any text. Setting Appointment fills the label
 * text and, through AppointmentType, the normal background colour.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Jalterio.Meltetec.BusinessRules;

namespace Jalterio.Meltetec.Win.Utils
{
	public class TimeSlot : TableCell
	{
		private System.DateTime date;
		private Appointment appointment;
		private AppointmentType appointmentType;
		private TextDictionary dic;
		private System.ComponentModel.IContainer components = null;
		private bool actif = false;

		public Appointment Appointment
		{
			set
			{
				// With no description, the text becomes "Last, First" plus the reformatted home
				// phone. The birth date is added only when its short-date text differs from the
				// literal tested here.
				if (value.Description == "")
				{
					this.Text = value.Client.LastName + ", " + value.Client.FirstName + " " + 
						       DataFormating.ReArrangeTelephone(value.Client.HomePhone,((UserParameters)Session.getItem("UserParameters")).DefaultRegionalCode,value.Client.Country) + 
						       (String)(value.Client.BirthDate.ToShortDateString() != "0001-01-01" ? " " + value.Client.BirthDate.ToShortDateString() : "");
				}
				else
					this.Text = value.Description;
				// This goes through the AppointmentType setter, so the slot's normal back colour
				// follows the appointment type's colour.
				this.AppointmentType = value.CodeTypeAppointment;

				this.appointment = value;
			}
			get
			{
				return this.appointment;
			}
		}

		public override string ToolTip 
		{
			get
			{
				// Inactive slots return an empty string. Every dictionary key used below must be
				// present, and in each format string the literal "/n" is turned into a real
				// newline.
				if (this.actif)
				{
					String toolTip;
					if (this.appointment == null)
					{
						toolTip = String.Format(((String)this.dic.Definitions["ToolTipSelectPlHoraire"]).Replace("/n", "\n"), 
							this.appointmentType != null?this.appointmentType.Description :(String)this.dic.Definitions["UnknowAppType"]);
					}
					else
					{
						if (this.appointment.Description == "")
						{
							toolTip = String.Format(	((String)this.dic.Definitions["ToolTipSelectAppType"]).Replace("/n", "\n") + 
													((String)this.dic.Definitions["ToolTipForClient"]).Replace("/n", "\n") + 
													(this.appointment.Client.BirthDate.ToShortDateString() != "0001-01-01" ? "  " + ((String)this.dic.Definitions["ToolTipBirthDate"]).Replace("/n", "\n") : "") + "  "+
													((String)this.dic.Definitions["ToolTipPhone"]).Replace("/n", "\n"),
													this.appointment.CodeTypeAppointment.Description,
													this.appointment.Client.LastName + ", " + this.appointment.Client.FirstName,
													this.appointment.Client.BirthDate.ToShortDateString(),
													DataFormating.ReArrangeTelephone(this.appointment.Client.HomePhone,((UserParameters)Session.getItem("UserParameters")).DefaultRegionalCode,this.appointment.Client.Country));
						}
						else
						{
							toolTip = String.Format(((String)this.dic.Definitions["ToolTipSelectAppType"]).Replace("/n", "\n") + 
													((String)this.dic.Definitions["ToolTipDescription"]).Replace("/n", "\n"),
													this.appointment.CodeTypeAppointment.Description,
													this.appointment.Description);
						}
						if(this.appointment.Etat != null && this.appointment.Etat.Trim() !="")
						{
							String etatDisplay = "";
							// The trimmed state code picks its display text from the dictionary; a
							// code not listed leaves the text empty.
							switch(this.appointment.Etat.Trim())
							{
								case "NC":
									etatDisplay = (String)this.dic.Definitions["EtatNC"];
									break;
								case "C":
									etatDisplay = (String)this.dic.Definitions["EtatC"];
									break;
								case "ATT":
									etatDisplay = (String)this.dic.Definitions["EtatATT"];
									break;
								case "MAN":
									etatDisplay = (String)this.dic.Definitions["EtatMAN"];
									break;
								case "ANN":
									etatDisplay = (String)this.dic.Definitions["EtatANN"];
									break;
								case "EC":
									etatDisplay = (String)this.dic.Definitions["EtatEC"];
									break;
								case "TER":
									etatDisplay = (String)this.dic.Definitions["EtatTER"];
									break;
							}
							toolTip += String.Format(((String)this.dic.Definitions["ToolTipEtat"]).Replace("/n", "\n"), etatDisplay);
						}
					}
					// The date is shown with the full day and month names, for example "lundi, 05
					// mars 2024" under a French culture, and the time uses the culture's
					// short-time pattern.
					toolTip += String.Format(	((String)this.dic.Definitions["ToolTipDateHeure"]).Replace("/n", "\n"), 
						this.Date.ToString("dddd, dd MMMM yyyy"), 
						this.Date.ToString("t"));
					return toolTip;
				}
				return "";
			}
		}

		public System.DateTime Date
		{
			get
			{
				return date;
			}
			set
			{
				this.date = value;
			}
		}

		public AppointmentType AppointmentType
		{
			get
			{
				return this.appointmentType;
			}
			set
			{
				// The type colour is written to the normal appearance. When that appearance is
				// subscribed, the cell's BackColor updates at once.
				this.NormalAppearance.BackColor = value.Color.ToColor();
				this.appointmentType = value;
			}
		}
		public TimeSlot(bool enabled)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			this.dic = new TextDictionary(this.GetType().FullName);
			this.dic.LoadFromFile();
			// Assigned to the field directly, so unlike the NormalAppearance getter this instance
			// is not subscribed to the cell's change handler. Its values show when a Draw helper
			// or OnPaint next reads them.
			this.normalAppearance = new TableCellAppearance();
			this.SetEnabled(enabled);
		}
	
		public TimeSlot()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			this.dic = new TextDictionary(this.GetType().FullName);
			this.dic.LoadFromFile();
			// The getter creates and subscribes the appearance, so setting the colour raises the
			// change event and DrawBackColor applies it to the control immediately. This
			// constructor leaves the slot inactive, so ToolTip returns an empty string.
			this.NormalAppearance.BackColor = Color.FromArgb(226,226,226);
		}

		public void SetEnabled(bool enabled)
		{
			this.actif = enabled;
			if(enabled)
			{
				// Borders are drawn only on the right and bottom, so adjacent slots share single
				// grey dividing lines.
				Border borderR = new Border(Color.Gray);
				BorderSides[] sidesR;
				BorderSides[] sides = {BorderSides.Right, BorderSides.Bottom};
				sidesR = sides;
				this.normalAppearance.Borders = new Borders(borderR, sidesR);
				
				// Mouse-over shows image 1 of the ImageList at the middle right; activation
				// supplies its own back colour.
				this.AppearanceOver.ImageIndex = 1;
				this.ImageAlign = ContentAlignment.MiddleRight;
				this.CanReceiveFocus = true;
				this.AppearanceActivate.BackColor = Color.FromArgb(221, 105, 2);
			}
			else
			{
				this.normalAppearance.BackColor = Color.FromArgb(192,192,192);
			}
		}
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
		{
			base.OnPaint (pe);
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
	}
}
