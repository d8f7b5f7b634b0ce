using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;
using System.Collections;
using Jalterio.Meltetec.BusinessRules;
using Jalterio.Meltetec.Win.Utils;

namespace Jalterio.Meltetec
{
	/// <summary>
	/// On utilise le double Alert Control pour pouvoir avoir deux listes d'alertes : les alertes en cours et les alertes 
	/// futures. Les alertes en cours sont toutes les alertes dont l'heure courante est compris entre AlertDate et
	/// AppointmentDate, tandis que les alertes futures sont toutes celles dont l'heure est ultérieure à AppointmentDate 
	/// moins AlertDate.
	/// </summary>
	public class DoubleAlertControl : System.Windows.Forms.UserControl
	{
		#region Fields
		/// <summary>
		/// The two page controls each host one AlertControl that InitializeManualComponent builds
		/// outside the designer code.
		/// </summary>
		private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControlActiveAlerts;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControlFuturAlerts;
		
		//Les alerts controls à une liste qui a pour composante un objet ALert
		private AlertControl activeAlertControl;
		private AlertControl futurAlertControl;

		//Listes d'alerte qui correspondent aux alertes de l'alertControl propre à la liste
		private ArrayList activesAlerts;
		private ArrayList futursAlerts;
		private Jalterio.Meltetec.Win.Utils.TextDictionary dic = null;
		#endregion

		#region Events
		//evenement sur les alertes en cours 
		public event System.EventHandler ActiveNewAlerts;
		//evenement sur les alertes futures
		public event System.EventHandler FuturNewAlerts;
		//evenement un contact de la liste des alertes en cours à changer --> count == 0
		public event System.EventHandler ActiveAlertsCountChange;
		//evenement un contact de la liste des alertes future à changer --> count == 0
		public event System.EventHandler FuturAlertsCountChange;
		//evenement un double click sur des alertes de la liste partagé entre les alertes futures et en cours
		public event System.EventHandler AlertDoubleClick;
		//evenement un click sur des alertes de la liste partagé entre les alertes futures et en cours
		public event System.EventHandler Clicked;
		#endregion

		#region Properties
		/// <summary>
		/// Liste des alertes en cours
		/// </summary>
		public ArrayList ActivesAlerts
		{
			get{return this.activesAlerts;}
		}

		/// <summary>
		/// Liste des alertes futures
		/// </summary>
		public ArrayList FutursAlerts
		{
			get{return this.futursAlerts;}
		}

		/// <summary>
		/// Liste de toutes les alertes, en cours et futures
		/// </summary>
		public ArrayList AllAlerts
		{
			get
			{
				// A new list is returned on each call, so adding to it never changes either tab;
				// futursAlerts is iterated without a null check, unlike activesAlerts.
				ArrayList all = this.activesAlerts == null ? new ArrayList() : new ArrayList(this.activesAlerts);
				foreach (Alert alert in futursAlerts)
				{
					all.Add(alert);
				}
				return all;
			}
		}
		#endregion

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#region Constructors
		/// <summary>
		/// Constructeur qui initialize les composants du tabControl
		/// </summary>
		public DoubleAlertControl()
		{
			InitializeComponent();
			InitializeManualComponent();
			// Must come after InitializeManualComponent, which creates the two AlertControls whose
			// Alerts lists are cached here.
			this.activesAlerts = activeAlertControl.Alerts;
			this.futursAlerts = futurAlertControl.Alerts;
			// Runs after InitializeComponent, because it looks tabs up by the keys "ActiveAlerts"
			// and "FuturAlerts" set there; the dictionary text replaces the designer labels.
			SetLanguage();
		}
		#endregion

		#region Other methods

		#region Component initialization
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTabActiveAlerts = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTabFuturAlerts = new Infragistics.Win.UltraWinTabControl.UltraTab();
			this.ultraTabPageControlActiveAlerts = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.ultraTabPageControlFuturAlerts = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.ultraTabControl = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
			this.ultraTabSharedControlsPage = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			((System.ComponentModel.ISupportInitialize)(this.ultraTabControl)).BeginInit();
			this.ultraTabControl.SuspendLayout();
			this.SuspendLayout();
			// 
			// ultraTabPageControlActiveAlerts
			// 
			this.ultraTabPageControlActiveAlerts.Location = new System.Drawing.Point(1, 1);
			this.ultraTabPageControlActiveAlerts.Name = "ultraTabPageControlActiveAlerts";
			this.ultraTabPageControlActiveAlerts.Size = new System.Drawing.Size(408, 338);
			// 
			// ultraTabPageControlFuturAlerts
			// 
			this.ultraTabPageControlFuturAlerts.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControlFuturAlerts.Name = "ultraTabPageControlFuturAlerts";
			this.ultraTabPageControlFuturAlerts.Size = new System.Drawing.Size(408, 338);
			// 
			// ultraTabControl
			// 
			this.ultraTabControl.Controls.Add(this.ultraTabSharedControlsPage);
			this.ultraTabControl.Controls.Add(this.ultraTabPageControlActiveAlerts);
			this.ultraTabControl.Controls.Add(this.ultraTabPageControlFuturAlerts);
			this.ultraTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ultraTabControl.Location = new System.Drawing.Point(0, 0);
			this.ultraTabControl.Name = "ultraTabControl";
			this.ultraTabControl.SharedControlsPage = this.ultraTabSharedControlsPage;
			this.ultraTabControl.Size = new System.Drawing.Size(412, 364);
			this.ultraTabControl.TabIndex = 0;
			this.ultraTabControl.TabOrientation = Infragistics.Win.UltraWinTabs.TabOrientation.RightTop;
			ultraTabActiveAlerts.FixedWidth = 90;
			ultraTabActiveAlerts.Key = "ActiveAlerts";
			ultraTabActiveAlerts.TabPage = this.ultraTabPageControlActiveAlerts;
			ultraTabActiveAlerts.Text = "En cours";
			ultraTabFuturAlerts.FixedWidth = 90;
			ultraTabFuturAlerts.Key = "FuturAlerts";
			ultraTabFuturAlerts.TabPage = this.ultraTabPageControlFuturAlerts;
			ultraTabFuturAlerts.Text = "À venir";
			this.ultraTabControl.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
			ultraTabActiveAlerts,
			ultraTabFuturAlerts});
			this.ultraTabControl.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.ultraTabControl_SelectedTabChanged);
			// 
			// ultraTabSharedControlsPage
			// 
			this.ultraTabSharedControlsPage.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabSharedControlsPage.Name = "ultraTabSharedControlsPage";
			this.ultraTabSharedControlsPage.Size = new System.Drawing.Size(408, 338);
			// 
			// DoubleAlertControl
			// 
			this.Controls.Add(this.ultraTabControl);
			this.Name = "DoubleAlertControl";
			this.Size = new System.Drawing.Size(412, 364);
			((System.ComponentModel.ISupportInitialize)(this.ultraTabControl)).EndInit();
			this.ultraTabControl.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Dispose
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		/// <summary>
		/// Initialisation de la TabControl des alertes et de chacuns de ses composants
		/// </summary>
		private void InitializeManualComponent()
		{
			#region ActiveAlerts control
			//initialisation des paramètres de gui
			activeAlertControl = new AlertControl(true);
			// The true or false constructor argument is the only thing that makes this control
			// list current rather than upcoming alerts.
			activeAlertControl.Name = "activeAlertControl";
			activeAlertControl.Location = new System.Drawing.Point(0, 0);

			//initialisation des gestionnaires d'événements
			activeAlertControl.NewAlerts += new System.EventHandler(this.activeAlertControl_NewAlerts);
			activeAlertControl.AlertsCountChange += new System.EventHandler(this.activeAlertControl_AlertsCountChange);
			// Both inner controls share one double-click handler and one click handler, so
			// subscribers cannot tell from the sender which tab raised it; the sender is always
			// this control.
			activeAlertControl.AlertDoubleClick += new EventHandler(this.alertsControls_AlertDoubleClick);
			activeAlertControl.AlertClick += new EventHandler(this.DoubleAlertControl_OnClick);

			//Initalisation du docking
			activeAlertControl.Dock = System.Windows.Forms.DockStyle.Fill;

			//Ajout du control au ultra tab page control
			ultraTabPageControlActiveAlerts.Controls.Add(activeAlertControl);
			#endregion

			#region FuturAlerts control
			//initialisation des paramètres de gui
			futurAlertControl = new AlertControl(false);
			futurAlertControl.Name = "futurAlertControl";
			futurAlertControl.Location = new System.Drawing.Point(0, 0);

			//initialisation des gestionnaires d'événements
			futurAlertControl.NewAlerts += new System.EventHandler(this.futurAlertControl_NewAlerts);
			futurAlertControl.AlertsCountChange += new System.EventHandler(this.futurAlertControl_AlertsCountChange);
			futurAlertControl.AlertDoubleClick += new EventHandler(this.alertsControls_AlertDoubleClick);
			futurAlertControl.AlertClick += new EventHandler(this.DoubleAlertControl_OnClick);

			//Initalisation du docking
			futurAlertControl.Dock = System.Windows.Forms.DockStyle.Fill;

			//Ajout du control au ultra tab page control
			ultraTabPageControlFuturAlerts.Controls.Add(futurAlertControl);
			#endregion
		}

		private void SetLanguage()
		{
			dic = new TextDictionary(this.GetType().FullName);
			dic.LoadFromFile();
			this.ultraTabControl.Tabs["ActiveAlerts"].Text = (string)this.dic.Definitions["ultraTabEnCours"];
			this.ultraTabControl.Tabs["FuturAlerts"].Text = (string)this.dic.Definitions["ultraTabAVenir"];
		}

		#region Public Methods

		/// <summary>
		/// Permet de spécifier l'onglet actif
		/// </summary>
		/// <param name="active">true : en cours, false : à venir</param>
		public void SelectActiveTab(bool active)
		{
			if (active)
			{
				// Clears the selection in the current list before switching, so at most one tab
				// holds a selected alert.
				if (activeAlertControl.GetSelectedAlert() != null)
					activeAlertControl.DeSelectAlert();
				this.ultraTabControl.Tabs["ActiveAlerts"].Selected = true;
			}
			else
			{
				// The check reads the active control but deselects the future one; setting
				// Selected to false on the active tab is what switches the view.
				if (activeAlertControl.GetSelectedAlert() != null)
					futurAlertControl.DeSelectAlert();
				this.ultraTabControl.Tabs["ActiveAlerts"].Selected = false;
			}
		}
		
		/// <summary>
		/// Méthode permettant de mettre toute les alertes active et futures à jour par Reset
		/// de 2 AlertControl alertActive et AlertFutur
		/// </summary>
		public void InitializeAllAlerts()
		{
			Alert tempAlert = null;
			// The true default does not matter when neither list has a selection, because
			// tempAlert stays null and no row is reselected.
			bool IsActive = true;
			if (activeAlertControl.GetSelectedAlert() != null)
			{
				// The selection is captured before UpdateAlerts rebuilds both lists, then restored
				// afterwards so a refresh does not lose the user's choice.
				tempAlert = activeAlertControl.GetSelectedAlert();
				IsActive = true;
			}
			else if (futurAlertControl.GetSelectedAlert() != null)
			{
				tempAlert = futurAlertControl.GetSelectedAlert();
				IsActive = false;
			}
			activeAlertControl.UpdateAlerts();
			futurAlertControl.UpdateAlerts();
			//Sélectionner l'alerte active que l'usager veut consulter
			if(tempAlert != null)
			{
				if(IsActive)
					activeAlertControl.ActivateRowByAlert(tempAlert);
				else
					futurAlertControl.ActivateRowByAlert(tempAlert);
			}
		}
		
		/// <summary>
		/// Permet d'obtenir l'alerte selectionée dans le dataGridView, retourne < NULL > s'il n'y en a pas.
		/// </summary>
		public Alert GetSelectedAlert()
		{
			// Assumes a tab is always selected; SelectedTab being null would throw here and in
			// ActivateRowByAlert.
			if(this.ultraTabControl.SelectedTab.Key == "ActiveAlerts")
			{
				return this.activeAlertControl.GetSelectedAlert();
			}
			else
			{
				return this.futurAlertControl.GetSelectedAlert();
			}
		}

		/// <summary>
		/// Permet de set la row qui correspond à l'alerte de l'AlertControl. Désactivé les autres
		/// rows.
		/// </summary>
		/// <param name="alert">L'alerte que l'on veut activer</param>
		public void ActivateRowByAlert(Alert alert)
		{
			if(this.ultraTabControl.SelectedTab.Key == "ActiveAlerts")
			{
				this.activeAlertControl.ActivateRowByAlert(alert);
				return;
			}
			else
			{
				this.futurAlertControl.ActivateRowByAlert(alert);
				return;
			}

		}

		/// <summary>
		/// Retourne l'alerte qui correspond à l'appointment et l'utilisateur actuels
		/// </summary>
		/// <param name="app">L'appointement de l'alerte</param>
		/// <param name="userCode">Le user de l'alerte</param>
		/// <returns>L'alerte actuelle</returns>
		public Alert GetAlert(Appointment app, string userCode)
		{
			// The current list is searched first, so an alert present in both lists is returned
			// from the current one; the match needs both the appointment key and the user code.
			foreach (Alert alert in this.activesAlerts)
			{
				if (alert.Appointment.HasSameKey(app) && userCode == alert.User)
					return alert;
			}
			foreach (Alert alert in this.futursAlerts)
			{
				if (alert.Appointment.HasSameKey(app) && userCode == alert.User)
					return alert;
			}
			return null;
		}
		#endregion

		#region Events Handler
		/// <summary>
		/// L'usager change d'onglet. On détélécte l'alerte selectionnée dans l'onglet précédent.
		/// </summary>
		private void ultraTabControl_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
		{
			// Clears the selection on the tab being left, so GetSelectedAlert, which reads only
			// the visible tab, matches what the user sees.
			if(this.ultraTabControl.SelectedTab.Key == "ActiveAlerts")
			{
				this.futurAlertControl.DeSelectAlert();
			}
			else
			{
				this.activeAlertControl.DeSelectAlert();
			}
		}

		/// <summary>
		/// Envoie l'évenement que le nb d'alert actives a changé à AvailabilityControl
		/// </summary>
		private void activeAlertControl_AlertsCountChange(object sender, EventArgs e)
		{
			// The cached list is refreshed from the inner control before the event is raised, so
			// handlers that read ActivesAlerts see the new list.
			this.activesAlerts = activeAlertControl.Alerts;
			if(ActiveAlertsCountChange != null)
				ActiveAlertsCountChange(this, new EventArgs());
		}

		/// <summary>
		/// Envoie l'évenement que le nb d'alert futur a changé à AvailabilityControl
		/// </summary>
		private void futurAlertControl_AlertsCountChange(object sender, EventArgs e)
		{
			this.futursAlerts = futurAlertControl.Alerts;
			if(FuturAlertsCountChange != null)
				FuturAlertsCountChange(this, new EventArgs());
		}

		/// <summary>
		/// Envoie l'évenement à AvailabilityControl qu'il à de nouvelle alerte actives.
		/// </summary>
		private void activeAlertControl_NewAlerts(object sender, EventArgs e)
		{
			this.activesAlerts = activeAlertControl.Alerts;
			if(ActiveNewAlerts != null)
				ActiveNewAlerts(this, new EventArgs());
		}

		/// <summary>
		/// Envoie l'évenement à AvailabilityControl qu'il à de nouvelle alerte futur.
		/// </summary>
		private void futurAlertControl_NewAlerts(object sender, EventArgs e)
		{
			this.futursAlerts = futurAlertControl.Alerts;
			if(FuturNewAlerts != null)
				FuturNewAlerts(this, new EventArgs());
		}

		/// <summary>
		/// Envoie l'évenement au AvailibilityControl que l'on a fait un double click sur l'alerte qui était selectionnée.
		/// </summary>
		private void alertsControls_AlertDoubleClick(object sender, EventArgs e)
		{
			if(AlertDoubleClick != null)
				AlertDoubleClick(this, new EventArgs());
		}

		/// <summary>
		/// Permet de passer l'évenement click en référence à partir des AlertsControls
		/// </summary>
		private void DoubleAlertControl_OnClick(object sender, EventArgs e)
		{
			if(this.Clicked != null)
				this.Clicked(this, new EventArgs());
		}
		#endregion
		#endregion
	}
}
