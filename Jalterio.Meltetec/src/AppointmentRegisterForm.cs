/*
 * Runs a Windows Forms dialog that books or edits one appointment slot: it shows the slot's date,
 * time and specialist, then lets the user pick an appointment type, either a client or a free-text
 * description, a state and a comment. The constructor loads the localized text dictionary, fills
 * the controls from the given appointment through initializeForm, and only then wires the change
 * handlers. The selected type's NeedClient flag decides which panel is visible and when Save is
 * enabled. Saving rechecks the stored slot for concurrent changes, writes a new Appointment
 * object, keeps the separate Comment record in step, and raises AppointmentChanged so listeners
 * can refresh.
 */
namespace Jalterio.Meltetec
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
    
	using Jalterio.Meltetec.Win.Utils;
	using Jalterio.Meltetec.Win.Utils.PinkieControls;

	using Jalterio.Meltetec.BusinessRules;

	#region AppointmentRegisterForm
    public class AppointmentRegisterForm : FrameForm
    {
		#region constantes

		private Panel panelTop;
		#region				designer
		private Label labelSpecialist;
		private Label labelTitreSpecialiste;
		private Label labelHour;
		private Label labelDate;
		private Label labelTitreHeure;
		private Label labelTitreDate;
		private Label labelTypeRendezVous;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor ultraTextEditorDescription;
		private Label lblTitreZoneClient;
		private Panel panelDescription;
		private Label labelTitleComment;
		private Label labelEnteteZoneClient;
		private ButtonXP cmdSave = new ButtonXP();
		private ButtonXP cmdBack = new ButtonXP();
		private Label labelEtat;
		private Panel panelClient;
		private ComboBox comboBoxTypeRdv;
		private ComboBox comboBoxEtat;
		private System.Windows.Forms.Panel panelCommentAppointement;
		private System.Windows.Forms.Panel panelHideBorder;
		private System.ComponentModel.IContainer components = null;
		#endregion designer
		#endregion constantes

		#region  attributs

		#region Designer

		/// <summary>
		/// Appointment types bound to comboBoxTypeRdv; initializeDropDown fills it, and
		/// initializeForm stops early when it is empty.
		/// </summary>
		private ArrayList appointmentTypes;
		/// <summary>
		/// The appointment being edited; save replaces it with the newly written object, so later
		/// comparisons in the Closing handler use the saved values.
		/// </summary>
		private Appointment appointment;
		/// <summary>
		/// Client chosen in this dialog; it can differ from appointment.Client until save writes it
		/// into the new appointment.
		/// </summary>
		private Client client;
		/// <summary>
		/// Backing delegate for the AppointmentChanged event; it is null when nobody has
		/// subscribed, so every raise checks it first.
		/// </summary>
		private EventHandler appointmentChanged;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor ultraTextEditorComment;
		private ButtonXP cmdAddAlert;
		private TextBox textBoxNom;
		private TextBox textBoxPrenom;
		private Label labelNomAffiche;
		private Label labelPrenomAffiche;
		private ButtonXP cmdSearch;
		private ButtonXP cmdAdd;
		private Label labelPrenom;
		private Label labelNom;
		private Label labelRappel;
		private Label labelCommentaire;
		private Label labelMaxCaractere;

		/// <summary>
		/// Cap compared with AppointmentManager.GetTotalAppointmentCount in save when the session
		/// item "Demo" is true, and shown in the header text.
		/// </summary>
		private int maxAppDemo = 10;
		#endregion Designer

		private TextDictionary dic;
		#endregion attributs

		#region constructors
		public  AppointmentRegisterForm(Appointment appointmentToShow) : base()
        {
            InitializeComponent();
			// The dictionary must be loaded before initializeForm and setLanguage, since both read
			// their strings from it.
			this.dic = new TextDictionary(this.GetType().FullName);
			this.dic.LoadFromFile();
			
			if (Convert.ToBoolean(Session.getItem("Demo")))
			{
				if(maxAppDemo == 1)
				{
					this.userHeader.Comment = (string) this.dic.Definitions["VersionEvalTitre"];
				}
				else
				{
					this.userHeader.Comment = string.Format((string) this.dic.Definitions["VersionEvalTitrePlur"], this.maxAppDemo);
				}
				this.userHeader.CommentWidth = 410;
			}

			// Difference between outer and client height, i.e. title bar and borders; if it is 30,
			// the window height is capped at 433 + 30 = 463.
			int AddHeight = Height - ClientSize.Height;

			minWindowHeight = 433 + AddHeight;
			MaximumSize =new Size(800, 433 + AddHeight);
			
			// 1er Boutton
			CommentAreaShowed = false;
			cmdBack.Click += new EventHandler(cmdBack_Click);
			cmdBack.Text = "< Re&tour";
			cmdBack.TabIndex = 12;
			// cmdBack is added before cmdSave; AddButton belongs to the base form, so the
			// resulting layout follows its rules.
			AddButton(cmdBack);

			// 2e Boutton
			cmdSave.Click += new EventHandler(cmdSave_Click);
			cmdSave.Text = "&Enregistrer";
			cmdSave.TabIndex = 11;
			AddButton(cmdSave);

			this.AcceptButton = this.cmdSave;
			
			this.appointment = appointmentToShow;
			this.client = this.appointment.Client;
			this.initializeForm(appointmentToShow);
			// Attached after initializeForm so that setting DataSource and SelectedValue during
			// setup does not fire initializeClientZone and initializeClient early.
			this.comboBoxTypeRdv.SelectedValueChanged += new EventHandler(comboBoxTypeRdv_SelectedValueChanged);

			// Attached after initializeClient has written the client names, so filling the boxes
			// at startup raises no AppointmentChanged.
			this.textBoxNom.TextChanged += new EventHandler(clientChanged);
			this.textBoxPrenom.TextChanged += new EventHandler(clientChanged);
			this.Closing += new CancelEventHandler(this.AppointmentRegisterForm_Closing);
			this.ultraTextEditorDescription.ValueChanged += new EventHandler(this.ultraTextEditorDescription_ValueChanged);
			// cmdSearch and cmdAdd get the same Left values as the Save and Back buttons, so they
			// line up with them horizontally.
			cmdSearch.Left = cmdSave.Left;
			cmdAdd.Left = cmdBack.Left;
			this.setLanguage();
		}

		#endregion constructors

		#region encapsulators

		public Appointment ActiveAppointment
		{
			get
			{
				return this.appointment;
			}
		}
		#endregion encapsulators

		#region methods

		/// <summary>
		/// Overwrites the designer's French captions with entries from the dictionary; for the
		/// buttons an underscore in the entry becomes "&amp;", the Windows Forms mnemonic marker,
		/// so "_Save" shows with S as the access key.
		/// </summary>
		private void setLanguage()
		{
        
			//	AppointmentRegisterForm
			this.Text = (string)dic.Definitions["AppointmentRegisterForm"];
			this.userHeader.TitleWindows = (string)dic.Definitions["AppointmentRegisterForm"];
		
			//	labelTitleComment
			this.labelTitleComment.Text = (string)dic.Definitions["labelTitleComment"];
		
			//labelEnteteZoneClient
			this.labelEnteteZoneClient.Text = (string)dic.Definitions["labelEnteteZoneClient"];
			
			//labelEtat
			this.labelEtat.Text = (string)dic.Definitions["labelEtat"];

			//labelTypeRendezVous
			this.labelTypeRendezVous.Text = (string)dic.Definitions["labelTypeRendezVous"];
			//labelTitreDate
			this.labelTitreDate.Text = (string)dic.Definitions["labelTitreDate"];
			//labelTitreHeure
			this.labelTitreHeure.Text = (string)dic.Definitions["labelTitreHeure"];
			//labelTitreSpecialiste
			this.labelTitreSpecialiste.Text = (string)dic.Definitions["labelTitreSpecialiste"];

			//labelNom
			this.labelNom.Text = (string)dic.Definitions["labelNom"];
			//labelPrenom
			this.labelPrenom.Text = (string)dic.Definitions["labelPrenom"];
			//labelCommentaire
			this.labelCommentaire.Text = (string)dic.Definitions["labelCommentaire"];
			//labelRappel
			this.labelRappel.Text = (string)dic.Definitions["labelRappel"];
			//	labelMaxCaractere
			this.labelMaxCaractere.Text = (string)dic.Definitions["labelMaxCaractere"];

			cmdBack.Text = "< " + ((string) dic.Definitions["cmdBack"]).Replace("_", "&");
			cmdSearch.Text = ((string) dic.Definitions["cmdSearch"]).Replace("_", "&");
			cmdSave.Text = ((string) dic.Definitions["cmdSave"]).Replace("_", "&");
			cmdAdd.Text = ((string) dic.Definitions["cmdAdd"]).Replace("_", "&");
			cmdAddAlert.Text = ((string) dic.Definitions["cmdAddAlert"]).Replace("_", "&");
		}
		
		/// <summary>
		/// Sets Save's enabled state from the selected type: a type that needs a client enables
		/// Save only when a client exists, also copying its names into the boxes; any other type
		/// enables Save only when the description is not empty.
		/// </summary>
		private void initializeClient(Client client)
		{
			if(client != null && ((AppointmentType) this.comboBoxTypeRdv.SelectedItem).NeedClient)
			{
				this.textBoxNom.Text = client.LastName;
				this.textBoxPrenom.Text = client.FirstName;
				this.cmdSave.Enabled = true;
			}
			else if (((AppointmentType) this.comboBoxTypeRdv.SelectedItem).NeedClient)
			{
				this.cmdSave.Enabled = false;
			}
			else
			{
				if (this.ultraTextEditorDescription.Text != "")
				{
					this.cmdSave.Enabled = true;
				}
				else
				{
					this.cmdSave.Enabled = false;
				}
				
			}
		}

		private void initializeForm(Appointment appointmentToShow)
		{      
			// The second argument is true when the appointment already has a client or a
			// description, which restricts the type list to types with the same NeedClient flag.
			this.initializeDropDown(appointmentToShow.CodeTypeAppointment, 
				(appointmentToShow.CodeClient != 0 || appointmentToShow.Description != "" )); 															   
			// initializeDropDown has already shown the error and closed the form in this case, so
			// nothing else is filled in.
			if(this.appointmentTypes.Count == 0)
			{
				return;
			}
			this.labelDate.Text = appointmentToShow.DateTimeAppointment.ToShortDateString();
			this.labelHour.Text = appointmentToShow.DateTimeAppointment.ToShortTimeString();
			this.labelSpecialist.Text = appointmentToShow.Specialist.FullName;
			this.ultraTextEditorDescription.Text = appointmentToShow.Description;
			this.initializeClientZone((AppointmentType) this.comboBoxTypeRdv.SelectedItem);
			initializeClient(this.appointment.Client);
			client = this.appointment.Client;
			
			// Item order must match both switch statements: index 0 is the entry for unknown or
			// empty states, and indexes 1 to 7 map to "NC", "C", "ATT", "MAN", "ANN", "EC", "TER".
			this.comboBoxEtat.Items.AddRange(new Object[] {(string) this.dic.Definitions["etatACN"],
															  (string) this.dic.Definitions["etatNC"],
															  (string) this.dic.Definitions["etatC"],
															  (string) this.dic.Definitions["etatATT"],
															  (string) this.dic.Definitions["etatMAN"],
															  (string) this.dic.Definitions["etatANN"],
															  (string) this.dic.Definitions["etatEC"],
															  (string) this.dic.Definitions["etatTER"]});

			switch(appointmentToShow.Etat)
			{
				case "NC": 
					this.comboBoxEtat.SelectedIndex = 1;
					break;
				case "C": 
					this.comboBoxEtat.SelectedIndex = 2;
					break;
				case "ATT": 
					this.comboBoxEtat.SelectedIndex = 3;
					break;
				case "MAN":
					this.comboBoxEtat.SelectedIndex = 4;
					break;
				case "ANN":
					this.comboBoxEtat.SelectedIndex = 5;
					break;
				case "EC":
					this.comboBoxEtat.SelectedIndex = 6;
					break;
				case "TER":
					this.comboBoxEtat.SelectedIndex = 7;
					break;
				default:
					this.comboBoxEtat.SelectedIndex = 0;
					break;
			}
			
			// A blank comment with code 0 stands in for a missing one, so save can compare
			// CommentString without a null check.
			if (this.appointment.Comment == null)
			{
				this.appointment.Comment = new Comment(0, "");
			}

			this.ultraTextEditorComment.Text = this.appointment.Comment.CommentString;
			
			// A stored appointment at this specialist and time means the slot already exists: the
			// client fields are locked and reminders may be added; with nothing stored, the
			// reminder button stays disabled.
			Appointment storedAppointment = AppointmentManager.GetAppointment(this.appointment.CodeSpecialist, appointment.DateTimeAppointment, this.appointment.IsToMove);
			if (storedAppointment == null)
		{
				this.cmdAddAlert.Enabled = false;
			}
			else
			{
				this.disableClientModification();
				this.cmdAddAlert.Enabled = true;
			}
		}
		
		/// <summary>
		/// Only one of the two panels, which share the same location, is visible at a time, chosen
		/// by the type's NeedClient flag.
		/// </summary>
		private void initializeClientZone(AppointmentType appointmentTypeToShow)
		{
			if (appointmentTypeToShow.NeedClient)
			{
				this.panelDescription.Visible = false;
				this.panelClient.Visible = true;
			}
			else
			{
				this.panelDescription.Visible = true;
				this.panelClient.Visible = false;
			}
		}

		/// <summary>
		/// With no current type, the manager's list from GetAppointmentTypeList is bound as is.
		/// Otherwise the list from GetAppointmentTypeListAll is filtered: the current type is
		/// always kept, and any other type is removed if it is inactive or, when sameNeedClient is
		/// true, if its NeedClient flag differs from the current type's.
		/// </summary>
		private void initializeDropDown(AppointmentType actualAppointmentType, bool sameNeedClient)
		{
			AppointmentTypeManager appointmentTypeManager = new AppointmentTypeManager();
			this.comboBoxTypeRdv.ValueMember = "AppointmentTypeCode";
			this.comboBoxTypeRdv.DisplayMember = "Description";
			if(actualAppointmentType == null)
			{
				this.appointmentTypes = appointmentTypeManager.GetAppointmentTypeList();
				this.comboBoxTypeRdv.DataSource = this.appointmentTypes;
			}
			else
			{
				this.appointmentTypes = appointmentTypeManager.GetAppointmentTypeListAll();
				for(int i = 0; i < this.appointmentTypes.Count; i++)
				{
					AppointmentType a = (AppointmentType) this.appointmentTypes[i];
					if(a.AppointmentTypeCode != actualAppointmentType.AppointmentTypeCode)
					{
						if((a.NeedClient != actualAppointmentType.NeedClient && sameNeedClient != false) || (!a.IsActive))
						{
							this.appointmentTypes.Remove(a);
							// Remove shifts later items down one place, so the index steps back to
							// check the item that moved into slot i; for [A, B, C] removing B at i
							// = 1 leaves C at 1, and i goes 0 then 1 again.
							i--;
						}
					}
				}
				this.comboBoxTypeRdv.DataSource = this.appointmentTypes;
				this.comboBoxTypeRdv.SelectedValue = actualAppointmentType.AppointmentTypeCode;
			}
			
			if(this.appointmentTypes.Count == 0)
			{
				MessageBox.Show(((string) this.dic.Definitions["AucunType"]).Replace("/n", "\n"), (string) this.dic.Definitions["Avertissement"], MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.Close();
				return;
			}
			// When the first entry ends up selected, it is written back to the appointment so its
			// type matches what the combo shows.
			if(this.comboBoxTypeRdv.SelectedIndex == 0)
			{
				this.appointment.CodeTypeAppointment = (AppointmentType) this.comboBoxTypeRdv.SelectedItem;
			}
		}

		/// <summary>
		/// Swaps the editable name boxes for read-only labels and disables creating a client; used
		/// once the appointment is stored.
		/// </summary>
		private void disableClientModification()
		{
			this.labelNomAffiche.Text = this.textBoxNom.Text;
			this.labelPrenomAffiche.Text = this.textBoxPrenom.Text;
			this.textBoxNom.Visible = false;
			this.textBoxPrenom.Visible = false;
			this.cmdAdd.Enabled = false;
		}
		
		/// <summary>
		/// Acts only after the boxes have been hidden by disableClientModification, mirroring their
		/// text into the labels and notifying listeners.
		/// </summary>
		private void clientChanged(object sender, EventArgs e)
		{
			if(!this.textBoxNom.Visible)
			{
				this.labelNomAffiche.Text = this.textBoxNom.Text;
				this.labelPrenomAffiche.Text = this.textBoxPrenom.Text;
				if(appointmentChanged != null)
				{
					appointmentChanged(this, new EventArgs());
				}
			}
		}
        
		/// <summary>
		/// Rechecks the slot, builds a fresh Appointment from the controls, syncs the comment
		/// record, then adds or modifies the stored appointment.
		/// </summary>
		private void save()
		{
			// When the session item "Demo" is true, saving stops once the total appointment count
			// equals maxAppDemo.
			if (Convert.ToBoolean(Session.getItem("Demo")))
			{ 
				if(AppointmentManager.GetTotalAppointmentCount() == maxAppDemo)
				{
					MessageBox.Show(((string) this.dic.Definitions["MaxAtteintVersionEvalMessage"]).Replace("/n", "\n"), (string) this.dic.Definitions["EnregistrementImpossible"], MessageBoxButtons.OK, MessageBoxIcon.Warning);
						
					return;
				}
			}
			Appointment storedAppointment = AppointmentManager.GetAppointment(appointment.Specialist.CodeSpecialist, appointment.DateTimeAppointment, (int)AppointmentPlaceType.Agenda);
			
			// The form believes the slot is booked when it holds a client or description; a
			// conflict is either a booked slot whose stored copy now differs, or an empty slot
			// that something has since filled.
			bool alreadyBooked = (appointment.CodeClient != 0 || appointment.Description != "");		
			// Action Manager ... we can do either Add or Modify
			if((alreadyBooked && !(appointment.IsEqualWith(storedAppointment))) || (!alreadyBooked && storedAppointment != null))
			{
				MessageBox.Show(((string) this.dic.Definitions["ConcurMessage"]).Replace("/n", "\n"), (string) this.dic.Definitions["Avertissement"], MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.Close();
				return;
			}
			string ErrorMessage;
			ConcurrencyError appErr = AppointmentManager.CheckConcurrency(appointment, out ErrorMessage);
			if(appErr != ConcurrencyError.NoConflict)
			{
				MessageBox.Show(ErrorMessage, (string) this.dic.Definitions["Avertissement"], MessageBoxButtons.OK, MessageBoxIcon.Error);
				if(appointmentChanged != null)
				{
					appointmentChanged(this, new EventArgs());
				}
				this.Close();
				return;
			}
			
			// A new object is built instead of changing this.appointment, because
			// ModifyAppointment receives the old and the new appointment.
			Appointment appointmentToSave = new Appointment();
			appointmentToSave.CodeTypeAppointment = (AppointmentType) this.comboBoxTypeRdv.SelectedItem;
			appointmentToSave.Specialist = this.appointment.Specialist;
			appointmentToSave.DateTimeAppointment = this.appointment.DateTimeAppointment;
			// Reverse of the mapping in initializeForm; index 0 saves an empty state string.
			switch (this.comboBoxEtat.SelectedIndex)
			{
				case 0:		appointmentToSave.Etat = "";break;
				case 1:		appointmentToSave.Etat = "NC";break;
				case 2:		appointmentToSave.Etat = "C";break;
				case 3:		appointmentToSave.Etat = "ATT";break;
				case 4:		appointmentToSave.Etat = "MAN";break;
				case 5:		appointmentToSave.Etat = "ANN";break;
				case 6:		appointmentToSave.Etat = "EC";break;
				case 7:		appointmentToSave.Etat = "TER";break;
			}

			Comment appointmentCommentToDelete = null;
			// Only one of client or description is copied, according to the selected type.
			if(((AppointmentType) this.comboBoxTypeRdv.SelectedItem).NeedClient)
			{
				appointmentToSave.Client = this.client;
			}
			else
			{
				appointmentToSave.Description = this.ultraTextEditorDescription.Text;
			}

			// Three comment cases: no old text and new text adds a comment record; old text
			// cleared marks the old record for deletion and saves a blank one; otherwise the old
			// record is kept and edited only if its text changed.
			Comment appointmentComment = new Comment(0, "");
			if (this.appointment.Comment.CommentString == "")
			{
				if (this.ultraTextEditorComment.Text != "")
				{
					appointmentComment = CommentManager.AddComment(this.ultraTextEditorComment.Text);
				}
			}
			else if (this.ultraTextEditorComment.Text == "")
			{
				appointmentCommentToDelete = this.appointment.Comment;
			}
			else 
			{
				appointmentComment = this.appointment.Comment;
				if (this.appointment.Comment.CommentString != this.ultraTextEditorComment.Text)
				{
					appointmentComment.CommentString = this.ultraTextEditorComment.Text;
					CommentManager.EditComment(appointmentComment);
				}
			}

			appointmentToSave.Comment = appointmentComment;
			if (storedAppointment == null)
			{
				AppointmentManager.AddAppointment(appointmentToSave);
				// After a first insert the slot is stored, so the client is locked and the type
				// list is reloaded keeping only types with the same NeedClient flag.
				this.disableClientModification(); 
				this.initializeDropDown((AppointmentType) this.comboBoxTypeRdv.SelectedItem, true);
				this.cmdAddAlert.Enabled = true;
			}
			else
			{
				AppointmentManager.ModifyAppointment(this.appointment, appointmentToSave);
			}
			this.appointment = appointmentToSave;

			if(appointmentChanged != null)
			{
				appointmentChanged(this, new EventArgs());
			}

			// The old comment record is deleted last, after the appointment has been written with
			// the blank comment and listeners notified.
			if (appointmentCommentToDelete != null)
			{
				CommentManager.DeleteComment(appointmentCommentToDelete.CodeComment);
			}
		}
		#endregion methods
		
		#region handlers
        #region event management
		/// <summary>
		/// Explicit add and remove accessors route subscriptions to the appointmentChanged field
		/// raised by save and clientChanged.
		/// </summary>
		public event EventHandler AppointmentChanged
        {
            add
            {
                appointmentChanged += value;
            }
            remove
            {
                appointmentChanged -= value;
            }
        }
		#endregion event management

		#region Methods Windows Forms Designer Generated
		/// <summary>
		/// Builds the controls; panelDescription and panelClient share one location, and the
		/// 3-pixel panelHideBorder sits over the top edge of the comment panel.
		/// </summary>
		private void InitializeComponent()
		{
			this.panelTop = new System.Windows.Forms.Panel();
			this.comboBoxTypeRdv = new System.Windows.Forms.ComboBox();
			this.labelSpecialist = new System.Windows.Forms.Label();
			this.labelTitreSpecialiste = new System.Windows.Forms.Label();
			this.labelHour = new System.Windows.Forms.Label();
			this.labelDate = new System.Windows.Forms.Label();
			this.labelTitreHeure = new System.Windows.Forms.Label();
			this.labelTitreDate = new System.Windows.Forms.Label();
			this.labelTypeRendezVous = new System.Windows.Forms.Label();
			this.ultraTextEditorDescription = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblTitreZoneClient = new System.Windows.Forms.Label();
			this.panelDescription = new System.Windows.Forms.Panel();
			this.labelMaxCaractere = new System.Windows.Forms.Label();
			this.labelTitleComment = new System.Windows.Forms.Label();
			this.cmdAdd = new Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP();
			this.cmdSearch = new Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP();
			this.labelPrenom = new System.Windows.Forms.Label();
			this.labelNom = new System.Windows.Forms.Label();
			this.labelEtat = new System.Windows.Forms.Label();
			this.comboBoxEtat = new System.Windows.Forms.ComboBox();
			this.labelEnteteZoneClient = new System.Windows.Forms.Label();
			this.panelClient = new System.Windows.Forms.Panel();
			this.textBoxNom = new System.Windows.Forms.TextBox();
			this.textBoxPrenom = new System.Windows.Forms.TextBox();
			this.labelNomAffiche = new System.Windows.Forms.Label();
			this.labelPrenomAffiche = new System.Windows.Forms.Label();
			this.panelCommentAppointement = new System.Windows.Forms.Panel();
			this.cmdAddAlert = new Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP();
			this.labelRappel = new System.Windows.Forms.Label();
			this.labelCommentaire = new System.Windows.Forms.Label();
			this.ultraTextEditorComment = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.panelHideBorder = new System.Windows.Forms.Panel();
			this.panelTop.SuspendLayout();
			this.panelDescription.SuspendLayout();
			this.panelClient.SuspendLayout();
			this.panelCommentAppointement.SuspendLayout();
			this.SuspendLayout();
			// 
			// userHeader
			// 
			this.userHeader.Name = "userHeader";
			this.userHeader.Size = new System.Drawing.Size(790, 109);
			this.userHeader.TitleWindows = "Inscription d\'un rendez-vous";
			// 
			// userBottom
			// 
			this.userBottom.Location = new System.Drawing.Point(2, 549);
			this.userBottom.Name = "userBottom";
			this.userBottom.Size = new System.Drawing.Size(791, 15);

			// 
			// panButtons
			// 
			this.panButtons.Location = new System.Drawing.Point(2, 534);
			this.panButtons.Name = "panButtons";
			this.panButtons.Size = new System.Drawing.Size(790, 32);
			// 
			// panelComments
			// 
			this.panelComments.Location = new System.Drawing.Point(2, 428);
			this.panelComments.Name = "panelComments";
			this.panelComments.Size = new System.Drawing.Size(790, 104);
			// 
			// labelComment
			// 
			this.labelComment.Name = "labelComment";
			// 
			// textBoxComment
			// 
			this.textBoxComment.Name = "textBoxComment";
			this.textBoxComment.Size = new System.Drawing.Size(774, 64);
			this.textBoxComment.TabIndex = 0;

			// 
			// panelTop
			// 
			this.panelTop.BackColor = System.Drawing.Color.FromArgb(66, 104, 117);
			this.panelTop.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelTop.Controls.Add(this.comboBoxTypeRdv);
			this.panelTop.Controls.Add(this.labelSpecialist);
			this.panelTop.Controls.Add(this.labelTitreSpecialiste);
			this.panelTop.Controls.Add(this.labelHour);
			this.panelTop.Controls.Add(this.labelDate);
			this.panelTop.Controls.Add(this.labelTitreHeure);
			this.panelTop.Controls.Add(this.labelTitreDate);
			this.panelTop.Controls.Add(this.labelTypeRendezVous);
			this.panelTop.Location = new System.Drawing.Point(2, 113);
			this.panelTop.Name = "panelTop";
			this.panelTop.Size = new System.Drawing.Size(788, 87);
			this.panelTop.TabIndex = 0;
			// 
			// comboBoxTypeRdv
			// 
			this.comboBoxTypeRdv.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxTypeRdv.Location = new System.Drawing.Point(168, 44);
			this.comboBoxTypeRdv.Name = "comboBoxTypeRdv";
			this.comboBoxTypeRdv.Size = new System.Drawing.Size(176, 21);
			this.comboBoxTypeRdv.TabIndex = 0;
			// 
			// labelSpecialist
			// 
			this.labelSpecialist.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelSpecialist.ForeColor = System.Drawing.Color.White;
			this.labelSpecialist.Location = new System.Drawing.Point(168, 16);
			this.labelSpecialist.Name = "labelSpecialist";
			this.labelSpecialist.Size = new System.Drawing.Size(176, 23);
			this.labelSpecialist.TabIndex = 7;
			// 
			// labelTitreSpecialiste
			// 
			this.labelTitreSpecialiste.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelTitreSpecialiste.ForeColor = System.Drawing.Color.White;
			this.labelTitreSpecialiste.Location = new System.Drawing.Point(16, 16);
			this.labelTitreSpecialiste.Name = "labelTitreSpecialiste";
			this.labelTitreSpecialiste.Size = new System.Drawing.Size(144, 23);
			this.labelTitreSpecialiste.TabIndex = 6;
			this.labelTitreSpecialiste.Text = "Spécialiste :";
			// 
			// labelHour
			// 
			this.labelHour.BackColor = System.Drawing.Color.Transparent;
			this.labelHour.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelHour.ForeColor = System.Drawing.Color.White;
			this.labelHour.Location = new System.Drawing.Point(464, 48);
			this.labelHour.Name = "labelHour";
			this.labelHour.Size = new System.Drawing.Size(168, 23);
			this.labelHour.TabIndex = 5;
			// 
			// labelDate
			// 
			this.labelDate.BackColor = System.Drawing.Color.Transparent;
			this.labelDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelDate.ForeColor = System.Drawing.Color.White;
			this.labelDate.Location = new System.Drawing.Point(464, 16);
			this.labelDate.Name = "labelDate";
			this.labelDate.Size = new System.Drawing.Size(168, 23);
			this.labelDate.TabIndex = 4;
			// 
			// labelTitreHeure
			// 
			this.labelTitreHeure.BackColor = System.Drawing.Color.Transparent;
			this.labelTitreHeure.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelTitreHeure.ForeColor = System.Drawing.Color.White;
			this.labelTitreHeure.Location = new System.Drawing.Point(392, 48);
			this.labelTitreHeure.Name = "labelTitreHeure";
			this.labelTitreHeure.Size = new System.Drawing.Size(56, 23);
			this.labelTitreHeure.TabIndex = 3;
			this.labelTitreHeure.Text = "Heure :";
			// 
			// labelTitreDate
			// 
			this.labelTitreDate.BackColor = System.Drawing.Color.Transparent;
			this.labelTitreDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelTitreDate.ForeColor = System.Drawing.Color.White;
			this.labelTitreDate.Location = new System.Drawing.Point(392, 16);
			this.labelTitreDate.Name = "labelTitreDate";
			this.labelTitreDate.Size = new System.Drawing.Size(56, 23);
			this.labelTitreDate.TabIndex = 2;
			this.labelTitreDate.Text = "Date :";
			// 
			// labelTypeRendezVous
			// 
			this.labelTypeRendezVous.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelTypeRendezVous.ForeColor = System.Drawing.Color.White;
			this.labelTypeRendezVous.Location = new System.Drawing.Point(16, 48);
			this.labelTypeRendezVous.Name = "labelTypeRendezVous";
			this.labelTypeRendezVous.Size = new System.Drawing.Size(144, 23);
			this.labelTypeRendezVous.TabIndex = 0;
			this.labelTypeRendezVous.Text = "Type de rendez-vous :";

			// 
			// ultraTextEditorDescription
			// 
			this.ultraTextEditorDescription.Location = new System.Drawing.Point(168, 16);
			this.ultraTextEditorDescription.MaxLength = 90;
			this.ultraTextEditorDescription.Multiline = true;
            this.ultraTextEditorDescription.Name = "ultraTextEditorDescription";
			this.ultraTextEditorDescription.Size = new System.Drawing.Size(328, 72);
			this.ultraTextEditorDescription.TabIndex = 2;

			// 
			// lblTitreZoneClient
			// 
			this.lblTitreZoneClient.Location = new System.Drawing.Point(0, 0);
			this.lblTitreZoneClient.Name = "lblTitreZoneClient";
			this.lblTitreZoneClient.TabIndex = 0;
			// 
			// panelDescription
			// 
			this.panelDescription.BackColor = System.Drawing.Color.FromArgb(226, 226, 226);
			this.panelDescription.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelDescription.Controls.Add(this.labelMaxCaractere);
            this.panelDescription.Controls.Add(this.labelTitleComment);
            this.panelDescription.Controls.Add(this.ultraTextEditorDescription);
			this.panelDescription.Location = new System.Drawing.Point(2, 202);
			this.panelDescription.Name = "panelDescription";
			this.panelDescription.Size = new System.Drawing.Size(788, 105);
			this.panelDescription.TabIndex = 2;
			// 
			// labelMaxCaractere
			// 
			this.labelMaxCaractere.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelMaxCaractere.Location = new System.Drawing.Point(14, 32);
			this.labelMaxCaractere.Name = "labelMaxCaractere";
			this.labelMaxCaractere.Size = new System.Drawing.Size(144, 24);
			this.labelMaxCaractere.TabIndex = 0;
			this.labelMaxCaractere.Text = " (maximum 90 caractères)";
			// 
			// labelTitleComment
			// 
			this.labelTitleComment.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelTitleComment.Location = new System.Drawing.Point(16, 16);
			this.labelTitleComment.Name = "labelTitleComment";
			this.labelTitleComment.Size = new System.Drawing.Size(80, 16);
			this.labelTitleComment.TabIndex = 0;
			this.labelTitleComment.Text = "Description :";
			// 
			// cmdAdd
			// 
			this.cmdAdd.BackColor = System.Drawing.Color.FromArgb(0, 226, 226, 226);
			this.cmdAdd.DefaultScheme = true;
			this.cmdAdd.DialogResult = System.Windows.Forms.DialogResult.None;
			this.cmdAdd.Hint = "";
			this.cmdAdd.Location = new System.Drawing.Point(632, 72);
			this.cmdAdd.Name = "cmdAdd";
			this.cmdAdd.Scheme = Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP.Schemes.Blue;
			this.cmdAdd.Size = new System.Drawing.Size(120, 24);
			this.cmdAdd.TabIndex = 1;
			this.cmdAdd.Text = "&Ajouter";
			this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
			// 
			// cmdSearch
			// 
			this.cmdSearch.BackColor = System.Drawing.Color.FromArgb(0, 226, 226, 226);
			this.cmdSearch.DefaultScheme = true;
			this.cmdSearch.DialogResult = System.Windows.Forms.DialogResult.None;
			this.cmdSearch.Hint = "";
			this.cmdSearch.Location = new System.Drawing.Point(472, 72);
			this.cmdSearch.Name = "cmdSearch";
			this.cmdSearch.Scheme = Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP.Schemes.Blue;
			this.cmdSearch.Size = new System.Drawing.Size(120, 24);
			this.cmdSearch.TabIndex = 0;
			this.cmdSearch.Text = "Re&chercher";
			this.cmdSearch.Click += new System.EventHandler(this.cmdSearch_Click);
			// 
			// labelPrenom
			// 
			this.labelPrenom.BackColor = System.Drawing.Color.FromArgb(226, 226, 226);
			this.labelPrenom.Location = new System.Drawing.Point(392, 40);
			this.labelPrenom.Name = "labelPrenom";
			this.labelPrenom.Size = new System.Drawing.Size(64, 23);
			this.labelPrenom.TabIndex = 2;
			this.labelPrenom.Text = "Prénom :";
			// 
			// labelNom
			// 
			this.labelNom.BackColor = System.Drawing.Color.FromArgb(226, 226, 226);
			this.labelNom.Location = new System.Drawing.Point(16, 40);
			this.labelNom.Name = "labelNom";
			this.labelNom.Size = new System.Drawing.Size(64, 23);
			this.labelNom.TabIndex = 0;
			this.labelNom.Text = "Nom :";
			// 
			// labelEtat
			// 
			this.labelEtat.BackColor = System.Drawing.Color.FromArgb(226, 226, 226);
			this.labelEtat.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelEtat.Location = new System.Drawing.Point(392, 1);
			this.labelEtat.Name = "labelEtat";
			this.labelEtat.Size = new System.Drawing.Size(64, 23);
			this.labelEtat.TabIndex = 9;
			this.labelEtat.Text = "État :";
			this.labelEtat.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelEtat.Visible = false;
			// 
			// comboBoxEtat
			// 
			this.comboBoxEtat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxEtat.Location = new System.Drawing.Point(472, 1);
            this.comboBoxEtat.Name = "comboBoxEtat";
			this.comboBoxEtat.Size = new System.Drawing.Size(160, 21);
			this.comboBoxEtat.TabIndex = 2;
			this.comboBoxEtat.Visible = false;
			// 
			// labelEnteteZoneClient
			// 
			this.labelEnteteZoneClient.BackColor = System.Drawing.Color.FromArgb(226, 226, 226);
			this.labelEnteteZoneClient.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelEnteteZoneClient.Location = new System.Drawing.Point(16, 16);
			this.labelEnteteZoneClient.Name = "labelEnteteZoneClient";
			this.labelEnteteZoneClient.Size = new System.Drawing.Size(96, 16);
			this.labelEnteteZoneClient.TabIndex = 2;
			this.labelEnteteZoneClient.Text = "Client :";
			// 
			// panelClient
			// 
			this.panelClient.BackColor = System.Drawing.Color.FromArgb(226, 226, 226);
			this.panelClient.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelClient.Controls.Add(this.cmdAdd);
			this.panelClient.Controls.Add(this.cmdSearch);
			this.panelClient.Controls.Add(this.labelPrenom);
			this.panelClient.Controls.Add(this.labelNom);
			this.panelClient.Controls.Add(this.labelEnteteZoneClient);
			this.panelClient.Controls.Add(this.textBoxNom);
			this.panelClient.Controls.Add(this.textBoxPrenom);
			this.panelClient.Controls.Add(this.labelNomAffiche);
			this.panelClient.Controls.Add(this.labelPrenomAffiche);
			this.panelClient.Location = new System.Drawing.Point(2, 202);
			this.panelClient.Name = "panelClient";
			this.panelClient.Size = new System.Drawing.Size(788, 105);
			this.panelClient.TabIndex = 1;
			// 
			// textBoxNom
			// 
			this.textBoxNom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBoxNom.Location = new System.Drawing.Point(88, 37);
			this.textBoxNom.Name = "textBoxNom";
			this.textBoxNom.Size = new System.Drawing.Size(160, 20);
			this.textBoxNom.TabIndex = 7;
			this.textBoxNom.Text = "";
										 
			// 
			// textBoxPrenom
			// 
			this.textBoxPrenom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBoxPrenom.Location = new System.Drawing.Point(472, 37);
			this.textBoxPrenom.Name = "textBoxPrenom";
			this.textBoxPrenom.Size = new System.Drawing.Size(160, 20);
			this.textBoxPrenom.TabIndex = 8;
			this.textBoxPrenom.Text = ""; 			
			this.textBoxPrenom.Enter += new System.EventHandler(this.textBoxPrenom_Enter);
			this.textBoxPrenom.Leave += new System.EventHandler(this.textBoxPrenom_Leave);
			// 
			// labelNomAffiche
			// 
			this.labelNomAffiche.BackColor = System.Drawing.Color.FromArgb(226, 226, 226);
			this.labelNomAffiche.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelNomAffiche.Location = new System.Drawing.Point(88, 41);
			this.labelNomAffiche.Name = "labelNomAffiche";
			this.labelNomAffiche.Size = new System.Drawing.Size(160, 20);
			this.labelNomAffiche.TabIndex = 9;
			// 
			// labelPrenomAffiche
			// 
			this.labelPrenomAffiche.BackColor = System.Drawing.Color.FromArgb(226, 226, 226);
			this.labelPrenomAffiche.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelPrenomAffiche.Location = new System.Drawing.Point(472, 41);
			this.labelPrenomAffiche.Name = "labelPrenomAffiche";
			this.labelPrenomAffiche.Size = new System.Drawing.Size(160, 20);
			this.labelPrenomAffiche.TabIndex = 10;

			// 
			// panelCommentAppointement
			// 
			this.panelCommentAppointement.BackColor = System.Drawing.Color.FromArgb(226, 226, 226);
			this.panelCommentAppointement.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelCommentAppointement.Controls.Add(this.cmdAddAlert);
			this.panelCommentAppointement.Controls.Add(this.labelRappel);
			this.panelCommentAppointement.Controls.Add(this.labelCommentaire);
			this.panelCommentAppointement.Controls.Add(this.labelEtat);
			this.panelCommentAppointement.Controls.Add(this.comboBoxEtat);
			this.panelCommentAppointement.Controls.Add(this.ultraTextEditorComment);
			this.panelCommentAppointement.Location = new System.Drawing.Point(2, 305);
			this.panelCommentAppointement.Name = "panelCommentAppointement";
			this.panelCommentAppointement.Size = new System.Drawing.Size(788, 91);
			this.panelCommentAppointement.TabIndex = 3;
			// 
			// cmdAddAlert
			// 
			this.cmdAddAlert.BackColor = System.Drawing.Color.FromArgb(0, 226, 226, 226);
			this.cmdAddAlert.DefaultScheme = true;
			this.cmdAddAlert.DialogResult = System.Windows.Forms.DialogResult.None;
			this.cmdAddAlert.Hint = "";
			this.cmdAddAlert.Location = new System.Drawing.Point(88, 1);
			this.cmdAddAlert.Name = "cmdAddAlert";
			this.cmdAddAlert.Scheme = Jalterio.Meltetec.Win.Utils.PinkieControls.ButtonXP.Schemes.Blue;
			this.cmdAddAlert.Size = new System.Drawing.Size(160, 24);
			this.cmdAddAlert.TabIndex = 10;
			this.cmdAddAlert.Text = "Aj&outer un rappel";
			this.cmdAddAlert.Click += new System.EventHandler(this.cmdAddAlert_Click);
			// 
			// labelRappel
			// 
			this.labelRappel.BackColor = System.Drawing.Color.FromArgb(226, 226, 226);
			this.labelRappel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelRappel.Location = new System.Drawing.Point(16, 1);
			this.labelRappel.Name = "labelRappel";
			this.labelRappel.Size = new System.Drawing.Size(64, 24);
			this.labelRappel.TabIndex = 9;
			this.labelRappel.Text = "Rappel :";
			this.labelRappel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			// 
			// labelCommentaire
			// 
			this.labelCommentaire.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelCommentaire.Location = new System.Drawing.Point(16, 32);
			this.labelCommentaire.Name = "labelCommentaire";
			this.labelCommentaire.Size = new System.Drawing.Size(96, 16);
			this.labelCommentaire.TabIndex = 2;
			this.labelCommentaire.Text = "Commentaire :";
			// 
			// ultraTextEditorComment
			// 
			this.ultraTextEditorComment.Location = new System.Drawing.Point(9, 48);
			this.ultraTextEditorComment.Multiline = true;
            this.ultraTextEditorComment.Name = "ultraTextEditorComment";
			this.ultraTextEditorComment.Size = new System.Drawing.Size(768, 32);
			this.ultraTextEditorComment.TabIndex = 3;
			// 
			// panelHideBorder
			// 
			this.panelHideBorder.BackColor = System.Drawing.Color.FromArgb(226, 226, 226);
			this.panelHideBorder.Location = new System.Drawing.Point(3, 305);
			this.panelHideBorder.Name = "panelHideBorder";
			this.panelHideBorder.Size = new System.Drawing.Size(786, 3);
			this.panelHideBorder.TabIndex = 23;
			// 
			// AppointmentRegisterForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(792, 450);
			this.Controls.Add(this.panelHideBorder);
			this.Controls.Add(this.panelCommentAppointement);
			this.Controls.Add(this.panelTop);
			this.Controls.Add(this.panelClient);
			this.Controls.Add(this.panelDescription);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AppointmentRegisterForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Inscription d\'un rendez-vous";
			this.Controls.SetChildIndex(this.panelDescription, 0);
			this.Controls.SetChildIndex(this.panelClient, 0);
			this.Controls.SetChildIndex(this.panelTop, 0);
			this.Controls.SetChildIndex(this.panelCommentAppointement, 0);
			this.Controls.SetChildIndex(this.userBottom, 0);
			this.Controls.SetChildIndex(this.userHeader, 0);
			this.Controls.SetChildIndex(this.panButtons, 0);
			this.Controls.SetChildIndex(this.panelComments, 0);
			this.Controls.SetChildIndex(this.panelHideBorder, 0);
			this.panelTop.ResumeLayout(false);
			this.panelDescription.ResumeLayout(false);
			this.panelClient.ResumeLayout(false);
			this.panelCommentAppointement.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		protected override void Dispose(bool disposing )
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

		/// <summary>
		/// Changing the type swaps the client and description panels and recomputes whether Save is
		/// enabled.
		/// </summary>
		private void comboBoxTypeRdv_SelectedValueChanged(object sender, EventArgs e)
		{
			this.initializeClientZone((AppointmentType) this.comboBoxTypeRdv.SelectedItem);
			this.initializeClient(this.client);
		}
		#endregion Methods Windows Forms Designer Generated
		#region Windows Forms Events Methods

		/// <summary>
		/// Compares type, description and client with the last saved appointment; if anything
		/// differs and Save is enabled, asks the user: Yes saves, Cancel keeps the form open, No
		/// closes without saving.
		/// </summary>
		private void AppointmentRegisterForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// SelectedValue holds the AppointmentTypeCode because ValueMember was set to it in
			// initializeDropDown.
			if (this.appointment.CodeTypeAppointment.AppointmentTypeCode != (int)this.comboBoxTypeRdv.SelectedValue ||
				this.appointment.Description != this.ultraTextEditorDescription.Text ||
				(this.appointment.Client != null && (this.client == null || this.appointment.Client.CodeClient != this.client.CodeClient)) ||
				(this.appointment.Client == null && this.client != null))
			{
				if (this.cmdSave.Enabled)
				{
					DialogResult result = MessageBox.Show((string) dic.Definitions["ModifMessage"], (string) dic.Definitions["Avertissement"], MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
					if (result == DialogResult.Yes)
					{
						this.save();
					}
					else if (result == DialogResult.Cancel)
					{
						e.Cancel = true;
					}
				}
			}
		}

        #region Boutons
		private void cmdSave_Click(object sender, EventArgs e)
        {
			this.save();
        }
		private void cmdBack_Click(object sender, EventArgs e)
        {
			this.Close();
        }

		private void cmdSearch_Click(object sender, EventArgs e)
		{
			SearchClientForm searchClientForm;
			if (this.client == null)
			{
				// Without a client the search starts from the typed names; otherwise it starts
				// from the current client.
				searchClientForm = new SearchClientForm(this.textBoxPrenom.Text, this.textBoxNom.Text, true);
			}
			else
			{
				searchClientForm = new SearchClientForm(this.client, true);
			}
			searchClientForm.ShowDialog();
			if (this.client == null ||
				(this.client != null) && (searchClientForm.SelectedClient != null) && (this.client.CodeClient == searchClientForm.SelectedClient.CodeClient))
			{
				this.client = searchClientForm.SelectedClient;
				this.initializeClient(this.client);
			}
		}
	
		private void cmdAdd_Click(object sender, EventArgs e)
		{
			// The dialog's ActiveClient replaces the current client, and Save's state is
			// recomputed from it.
			ClientForm clientForm = new ClientForm(true);
			clientForm.ShowDialog();
			this.client = clientForm.ActiveClient;
			this.initializeClient(this.client);
		}

		/// <summary>
		/// Enables Save only when the description text is not empty, whatever the selected type's
		/// NeedClient flag is.
		/// </summary>
		private void ultraTextEditorDescription_ValueChanged(object sender, EventArgs e)
		{
			if (this.ultraTextEditorDescription.Text != "")
			{
				this.cmdSave.Enabled = true;
			}
			else
			{
				this.cmdSave.Enabled = false;
			}
		}

		#endregion Boutons

		/// <summary>
		/// While the first-name box has focus, Enter runs the client search instead of Save; Leave
		/// restores Save as the accept button.
		/// </summary>
		private void textBoxPrenom_Enter(object sender, EventArgs e)
		{
			this.AcceptButton = this.cmdSearch;
		}

		private void textBoxPrenom_Leave(object sender, EventArgs e)
		{
			this.AcceptButton = this.cmdSave;
		}

		/// <summary>
		/// The reminder dialog receives the current appointment, which after a save is the newly
		/// written object.
		/// </summary>
		private void cmdAddAlert_Click(object sender, EventArgs e)
		{
			AlertSetterForm form = new AlertSetterForm(this.appointment);
			form.ShowDialog();
		}

		#endregion Windows Forms Events Methods
        #endregion handlers
	}
	#endregion AppointmentRegisterForm
}
