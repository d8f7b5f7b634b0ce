/*
 * Implements the main form's menu actions. These cover editing the selected agenda slot, jumping
 * to an appointment found by search or by type, cutting, copying, pasting and deleting
 * appointments between the day agenda and the list of appointments to move, and opening the
 * auxiliary dialogs. Before each write, the stored appointment is re-read through
 * AppointmentManager or checked with CheckConcurrency; on a conflict a dictionary text is shown
 * and setAgenda, setMenu or InitializeDays refreshes the view. Cut and Copy fill the shared
 * clipBoard and clipBoardIsCutting fields, and Paste reads them, so a paste needs an earlier cut
 * or copy. lastClick chooses whether the agenda or the to-move list is the source.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Jalterio.Meltetec.Win.Utils;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinSchedule;
using Jalterio.Meltetec.BusinessRules;


namespace Jalterio.Meltetec
{
	public partial class IndexForm : Form {

		#region Fonctionnalités du menu "Éditer"
		/// <summary>
		/// Does nothing while increation is true; otherwise checks the selected slot for conflicts
		/// before the registration dialog opens.
		/// </summary>
		private void Edit()
		{
			if (!increation)
			{
				// The dialog receives this new object filled from the selected slot, not the
				// slot's own Appointment.
				Appointment appTemp = new Appointment();
				appTemp.DateTimeAppointment = dayAgenda.SelectedDateTime;
				appTemp.Specialist = dayAgenda.SelectedSpecialist;
				appTemp.CodeTypeAppointment = dayAgenda.SelectedTimeSlot.AppointmentType;

				if (this.dayAgenda.SelectedTimeSlot.Appointment != null)
				{
					appTemp.Description = this.dayAgenda.SelectedTimeSlot.Appointment.Description;
					appTemp.Client = this.dayAgenda.SelectedTimeSlot.Appointment.Client;
					appTemp.Comment = this.dayAgenda.SelectedTimeSlot.Appointment.Comment;
					appTemp.Etat = this.dayAgenda.SelectedTimeSlot.Appointment.Etat;
				}
				else
				{
					// An empty slot gets client code 0 and a blank description and state.
					appTemp.CodeClient = 0;
					appTemp.Description = "";
					appTemp.Etat = "";
				}

				// If the slot shows an appointment but the store has none at this specialist and
				// time, the drawn agenda is out of date, so the user is warned and the agenda
				// reloaded without opening the dialog.
				Appointment checkOldAppointment = AppointmentManager.GetAppointment(dayAgenda.SelectedSpecialist.CodeSpecialist, dayAgenda.SelectedDateTime, (int)AppointmentPlaceType.Agenda);
				if (this.dayAgenda.SelectedTimeSlot.Appointment != null && checkOldAppointment == null)
				{
					// Dictionary texts mark line breaks with the two characters "/n", which are
					// turned into real newlines before display.
					MessageBox.Show(((string)this.dic.Definitions["Concur1"]).Replace("/n", "\n"), (string)this.dic.Definitions["Warning"], MessageBoxButtons.OK, MessageBoxIcon.Error);
					this.setAgenda();
					return;
				}

				string message = "";
				// The error kind decides the follow-up, and message returns the dictionary key of
				// the text to show.
				ConcurrencyError error = AppointmentManager.CheckConcurrency(appTemp, out message);
				if (error != ConcurrencyError.NoError)
				{
					MessageBox.Show(((string)this.dic.Definitions[message]).Replace("/n", "\n"), (string)this.dic.Definitions["Warning"], MessageBoxButtons.OK, MessageBoxIcon.Error);
					// A conflict on the specialist refreshes the specialist control; every other
					// conflict reloads the agenda.
					if (error == ConcurrencyError.SpecialistAlreadyLoaded)
					{
						this.specialistContol.CheckConcurrency();
					}
					else
					{
						this.setAgenda();
					}	
					return;
				}

				AppointmentRegisterForm appReg = new AppointmentRegisterForm(appTemp);

				// Subscribed before ShowDialog so changes saved in the dialog reach
				// appReg_AppointmentChanged.
				appReg.AppointmentChanged += new EventHandler(this.appReg_AppointmentChanged);

				// The form has already closed itself when no appointment type can be offered.
				if (!appReg.IsDisposed)
					appReg.ShowDialog();
			
			}	
			
		}
		#endregion		

		#region Fonctionnalités du menu "Aide"

		private void About()
		{
			AboutMeltetecForm formAboutMeltetec = new AboutMeltetecForm();
			formAboutMeltetec.ShowDialog();
		}
		#endregion

		#region Fonctionnalités du menu "Outils"


		/// <summary>
		/// Appel d'une fonction pour selectionner un rendez-vous dans le datagrid
		///  d'un formulaire de recherche de rendez-vous.
		/// </summary>
		private void SearchAppointment()
		{
			SearchAppointmentForm searchAppointmentForm = new SearchAppointmentForm(true);

			searchAppointmentForm.ShowDialog();
			// ShowDialog blocks, so SelectedAppointment is read after the search form closes; when
			// it is null the view is left as it was.
			if (searchAppointmentForm.SelectedAppointment != null)
			{
				SelectPeriod(searchAppointmentForm.SelectedAppointment.DateTimeAppointment,
					SpecialistManager.GetSpecialist(searchAppointmentForm.SelectedAppointment.CodeSpecialist));
			}

		}

		/// <summary>
		/// Affiche le prochain rendez-vous pour un type de rendez-vous
		/// </summary>
		/// <param name="CodeTypeRendezVous">Code du type de rendez-vous recherché</param>
		private void Next(int CodeTypeRendezVous)
		{		
			// Stores the requested type in shared state; it is reset to -1 when the type no longer
			// exists.
			codeAppointmentTypeNext = CodeTypeRendezVous;
			AppointmentTypeManager appointmentTypeManager = new AppointmentTypeManager();
			AppointmentType appointmentType = appointmentTypeManager.GetAppointmentType(CodeTypeRendezVous);
			if (appointmentType == null)
			{
				MessageBox.Show((string)this.dic.Definitions["Concur2"], (string)this.dic.Definitions["Warning"]);
				this.codeAppointmentTypeNext = -1;
				return;
			}
			
			
			DateTime tempNextDateTime;
			// 9999-01-01 is the "nothing found" mark, and any real date from the loop is earlier,
			// so the first hit replaces it.
			DateTime nextDateTime = new DateTime(9999, 1, 1);
			Specialist specialistTemp = null;
			bool specifiedStartDateTime = false;
			DateTime startDateTime;
			// The search starts at the selected slot (MinValue means none), then at the first
			// active date of the month calendar, then today; only the first case sets
			// specifiedStartDateTime.
			if (dayAgenda.SelectedDateTime != DateTime.MinValue)
			{
				startDateTime = dayAgenda.SelectedDateTime;
				specifiedStartDateTime = true;
			}
			else if (this.singleMonthCalendar.ActiveDates != null)
			{
				startDateTime = (DateTime)this.singleMonthCalendar.ActiveDates[0];
			}
			else
			{
				startDateTime = DateTime.Today;
			}

			// The user's NextByDay preference is passed unchanged to NextAppointment.
			bool dayByDay = ((UserParameters)Session.getItem("UserParameters")).NextByDay;
			// Keeps the earliest date over all selected specialists, ignoring MinValue results.
			// Example: A returns Tuesday 10:00 and B Wednesday 09:00, so Tuesday 10:00 with A is
			// selected; on equal dates the first specialist stays, since the test is strict.
			for (int i = 0; i < specialistContol.SelectedSpecialists.Count; i++)
			{				
				tempNextDateTime = AppointmentManager.NextAppointment(((Specialist)specialistContol.SelectedSpecialists[i]).CodeSpecialist, CodeTypeRendezVous, startDateTime, specifiedStartDateTime, dayByDay);
				if (tempNextDateTime != DateTime.MinValue && tempNextDateTime < nextDateTime)
				{
					nextDateTime = tempNextDateTime;
					specialistTemp = ((Specialist)specialistContol.SelectedSpecialists[i]);
				}
			
			}
			if (nextDateTime != new DateTime(9999, 1, 1))
			{
				SelectPeriod(nextDateTime, specialistTemp);
			}
			else
			{
				

				// NoNext1 is formatted with the plural or singular wording, chosen by the count of
				// selected specialists, and with the type's description.
				MessageBox.Show(String.Format((string)this.dic.Definitions["NoNext1"], (this.specialistContol.SelectedSpecialists.Count > 1 ? (string)this.dic.Definitions["NoNext2p"] : (string)this.dic.Definitions["NoNext2s"]), appointmentType.Description), (string)this.dic.Definitions["NoNext"]);
			}


		}

		/// <summary>
		/// Aller à aujourd'hui
		/// </summary>
		private void Today()
		{
			this.singleMonthCalendar.Today();

		}
		#endregion

		#region Fonctionnalité du menu "Rendez-vous"

		/// <summary>
		/// Annule le scindage du rendez-vous
		/// </summary>
		private void CancelAppToMoveCut()
		{
			// With clipBoard null there is nothing left for Paste to use.
			this.clipBoard = null;

			this.appointmentToMove.UnCut();
		}

		/// <summary>
		/// Scinde un rendez-vous
		/// </summary>
		private void Cut()
		{
			// Clears any cut mark in both the agenda and the to-move list before the new source is
			// cut.
			this.dayAgenda.UnCut();

			this.appointmentToMove.UnCut();

			if (lastClick == LastClick.agenda)
			{
				// Cut returns the appointment that becomes the pending move.
				this.clipBoard = this.dayAgenda.Cut();
			}
			else
			{
				this.clipBoard = appointmentToMove.Cut();
			}

			// Only the text form goes to the system clipboard; Paste works from the clipBoard
			// field.
			Clipboard.SetDataObject(this.clipBoard.ToString());
			// Marks the pending paste as a move, whereas Copy sets false so Paste creates a new
			// appointment.
			this.clipBoardIsCutting = true;

		}


		/// <summary>
		/// Copie un rendez-vous
		/// </summary>
		private void Copy()
		{
			this.dayAgenda.UnCut();

			this.appointmentToMove.UnCut();

			if (lastClick == LastClick.agenda)
			{
				// Holds the slot's own Appointment object, not a new one.
				this.clipBoard = this.dayAgenda.SelectedTimeSlot.Appointment;
			}
			else
			{
				this.clipBoard = appointmentToMove.SelectedAppointment;
			}

			Clipboard.SetDataObject(this.clipBoard.ToString());
			this.clipBoardIsCutting = false;
		}

		/// <summary>
		/// Colle un rendez-vous
		/// </summary>
		private void Paste()
		{
			string message = null;
			ConcurrencyError error;

			// appTemp describes the target slot, not the clipboard appointment.
			Appointment appTemp = new Appointment();
			appTemp.DateTimeAppointment = this.dayAgenda.SelectedDateTime;
			appTemp.CodeSpecialist = this.dayAgenda.SelectedSpecialist.CodeSpecialist;
			appTemp.IsToMove = (int)AppointmentPlaceType.Agenda;
			// An occupied target keeps its type and comment for the checks.
			if (dayAgenda.SelectedTimeSlot.Appointment != null)
			{
				appTemp.CodeTypeAppointment = this.dayAgenda.SelectedTimeSlot.Appointment.CodeTypeAppointment;
				appTemp.Comment = dayAgenda.SelectedTimeSlot.Appointment.Comment;
			}
			// Description and client are carried only when an agenda appointment is being cut.
			if (this.clipBoard.IsToMove == (int)AppointmentPlaceType.Agenda && this.clipBoardIsCutting)
			{
				appTemp.Description = this.clipBoard.Description;
				appTemp.Client = this.clipBoard.Client;
			}


			// The first check covers an agenda already loaded or an appointment changed at the
			// target. A changed appointment shows Concur3; any other error shows its own text and
			// reinitializes the calendar days; both reload and stop.
			error = AppointmentManager.CheckConcurrency(appTemp, out message, ConcurrencyError.AgendaAlreadyLoaded, ConcurrencyError.AgendaAppointmentModified);
			if (error != ConcurrencyError.NoError)
			{
				if (error == ConcurrencyError.AgendaAppointmentModified)
				{
					MessageBox.Show(((string)this.dic.Definitions["Concur3"]).Replace("/n", "\n"), (string)this.dic.Definitions["Warning"], MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else
				{
					MessageBox.Show(((string)this.dic.Definitions[message]).Replace("/n", "\n"), (string)this.dic.Definitions["Warning"], MessageBoxButtons.OK, MessageBoxIcon.Error);
					this.singleMonthCalendar.InitializeDays();
				}
				this.setAgenda();
				return;
			}

			Appointment appTemp2 = appTemp;
			// A separate check for the agenda-loaded case alone.
			error = AppointmentManager.CheckConcurrency(appTemp2, out message, ConcurrencyError.AgendaAlreadyLoaded);
			if (error == ConcurrencyError.AgendaAlreadyLoaded)
			{
				MessageBox.Show(((string)this.dic.Definitions[message]).Replace("/n", "\n"), (string)this.dic.Definitions["Warning"], MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.singleMonthCalendar.InitializeDays();
				this.setAgenda();
				return;
			}


			if (this.clipBoardIsCutting)
			{
				// For a cut, the source appointment is checked for changed dates. On failure the
				// move is abandoned: the cut mark and clipboard state are cleared and the view
				// refreshed.
				Appointment appTemp3 = this.clipBoard;
				error = AppointmentManager.CheckConcurrency(appTemp3, out message, ConcurrencyError.DatesModified);
				if (error == ConcurrencyError.DatesModified)
				{
					MessageBox.Show(((string)this.dic.Definitions[message]).Replace("/n", "\n"), (string)this.dic.Definitions["Warning"], MessageBoxButtons.OK, MessageBoxIcon.Error);
					this.dayAgenda.UnCut();
					this.clipBoard = null;
					this.clipBoardIsCutting = false;
					this.setAgenda();
					this.setMenu();
					return;
				}

				Appointment appTemp4 = appTemp;
				// The target is then checked again, and any error abandons the move the same way.
				error = AppointmentManager.CheckConcurrency(appTemp4, out message, ConcurrencyError.AgendaAppointmentModified);
				if (error != ConcurrencyError.NoError)
				{
					MessageBox.Show(((string)this.dic.Definitions[message]).Replace("/n", "\n"), (string)this.dic.Definitions["Warning"], MessageBoxButtons.OK, MessageBoxIcon.Error);
					this.dayAgenda.UnCut();
					this.clipBoard = null;
					this.clipBoardIsCutting = false;
					this.setAgenda();
					this.setMenu();
					return;
				}
			}
			else
			{
				// For a copy, a source with changed dates also clears the clipboard.
				Appointment appTemp5 = this.clipBoard;
				error = AppointmentManager.CheckConcurrency(appTemp5, out message, ConcurrencyError.DatesModified);
				if (error == ConcurrencyError.DatesModified)
				{
					MessageBox.Show(((string)this.dic.Definitions[message]).Replace("/n", "\n"), (string)this.dic.Definitions["Warning"], MessageBoxButtons.OK, MessageBoxIcon.Error);
					this.dayAgenda.UnCut();
					this.clipBoard = null;
					this.clipBoardIsCutting = false;
					this.setAgenda();
					this.setMenu();	
					return;
				}

				Appointment appTemp6 = appTemp;
				error = AppointmentManager.CheckConcurrency(appTemp6, out message, ConcurrencyError.AgendaAppointmentModified);
				// A changed target only refreshes the view; the copied appointment stays in
				// clipBoard for another paste.
				if (error == ConcurrencyError.AgendaAppointmentModified)
				{
					MessageBox.Show(((string)this.dic.Definitions[message]).Replace("/n", "\n"), (string)this.dic.Definitions["Warning"], MessageBoxButtons.OK, MessageBoxIcon.Error);
					this.singleMonthCalendar.InitializeDays();
					this.setAgenda();
					return;
				}
			}

			if (this.clipBoardIsCutting)
			{
				this.dayAgenda.UnCut();

				// Alerts are read before ModifyAppointment because they are looked up from the old
				// appointment.
				ArrayList alerts = Alert.GetAllAlertsByAppointment(this.clipBoard);
				// The moved appointment keeps client, type, comment, state and description, but
				// takes the selected specialist and time and is placed in the agenda.
				Appointment newAppointment = new Appointment(this.dayAgenda.SelectedSpecialist.CodeSpecialist, this.dayAgenda.SelectedDateTime, clipBoard.CodeClient, clipBoard.CodeTypeAppointment, clipBoard.Comment, (int)AppointmentPlaceType.Agenda, clipBoard.Etat, clipBoard.Description);
				AppointmentManager.ModifyAppointment(clipBoard, newAppointment);

				// When the source was the to-move list, the list is reloaded and its pane closed
				// once it is empty.
				if (this.clipBoard.IsToMove != (int)AppointmentPlaceType.Agenda)
				{
					this.appointmentToMove.InitializeAppointments();
					if (this.appointmentToMove.AppointmentsToMove.Count == 0)
					{
						DockableControlPane pane = this.ultraDockManager.PaneFromControl(this.appointmentToMove);
						pane.Close();
					}
				}
				if (alerts.Count != 0)
				{
					foreach (Alert al in alerts)
					{
						// Each alert keeps its offset from the appointment. Example: appointment
						// 14:00, alert 13:30, difference 30 minutes; moved to Friday 10:00, the
						// alert becomes Friday 09:30.
						TimeSpan difference = this.clipBoard.DateTimeAppointment.Subtract(al.DateAlert);
						al.Update(new Alert(newAppointment, newAppointment.DateTimeAppointment.Subtract(difference), al.User));
					}
					this.doubleAlertControl.InitializeAllAlerts();
				}

				// A cut is pasted only once, so the clipboard is emptied after the move.
				this.clipBoard = null;
				this.clipBoardIsCutting = false;
			}
			else
			{
				// Demo sessions stop the paste when the total count equals maxAppDemo.
				if (Convert.ToBoolean(Session.getItem("Demo")) && AppointmentManager.GetTotalAppointmentCount() == maxAppDemo)
				{
					MessageBox.Show("Le rendez-vous ne peut être collé car vous avez atteint \nle maximum de rendez-vous permis pour la version d'évaluation.", "Enregistrement impossible", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				
				Comment comment;
				// A non-empty comment is stored again through CommentManager, so the pasted
				// appointment gets its own comment record; an empty one becomes Comment(0, "").
				if (this.clipBoard.Comment.CommentString != "")
				{
					comment = CommentManager.AddComment(this.clipBoard.Comment.CommentString);
				}
				else
				{
                    comment = new Comment(0, "");
				}

				// The copy is a new agenda appointment with a blank state.
				AppointmentManager.AddAppointment(new Appointment(this.dayAgenda.SelectedSpecialist.CodeSpecialist, this.dayAgenda.SelectedDateTime, this.clipBoard.CodeClient, this.clipBoard.CodeTypeAppointment, comment, (int)AppointmentPlaceType.Agenda, "", this.clipBoard.Description));

			}

			// Reached only after a successful move or copy, refreshing the agenda, menu and
			// comments.
			this.setAgenda();
			this.setMenu();
			this.setComments();
		}


		/// <summary>
		/// Supprime un rendez-vous
		/// </summary>
		private void Delete()
		{
			// The source of the deletion follows lastClick; any other value does nothing.
			if (this.lastClick == LastClick.agenda)
			{
				DialogResult confirm = MessageBox.Show(this, (string)this.dic.Definitions["ConfirmSupprMsg"], (string)this.dic.Definitions["ConfirmSuppr"], MessageBoxButtons.YesNo, MessageBoxIcon.Question);

				if (confirm == DialogResult.Yes)
				{
					// Deletes only if the stored appointment still exists and IsEqualWith the one
					// on screen; otherwise Concur4 is shown and the view refreshed.
					Appointment appTemp = AppointmentManager.GetAppointment(this.dayAgenda.SelectedSpecialist.CodeSpecialist, this.dayAgenda.SelectedDateTime, (int)AppointmentPlaceType.Agenda);
					if (appTemp == null || !appTemp.IsEqualWith(this.dayAgenda.SelectedTimeSlot.Appointment))
					{
						MessageBox.Show(((string)this.dic.Definitions["Concur4"]).Replace("/n", "\n"),
							(string)this.dic.Definitions["Warning"], MessageBoxButtons.OK, MessageBoxIcon.Error);
						this.setMenu();
						this.setAgenda();
						return;
					}

					AppointmentManager.DeleteAppointment(this.dayAgenda.SelectedTimeSlot.Appointment);
					this.setAgenda();
					this.setComments();
				}
			}

			else if (this.lastClick == LastClick.appointmentToMove)
			{
				DialogResult confirm = MessageBox.Show(this, (string)this.dic.Definitions["ConfirmSupprToMoveMsg"], (string)this.dic.Definitions["ConfirmSuppr"], MessageBoxButtons.YesNo, MessageBoxIcon.Question);

				if (confirm == DialogResult.Yes)
				{
					// For the to-move list only existence is checked; a missing entry leads to a
					// silent refresh.
					Appointment appTemp = AppointmentManager.GetAppointment(this.appointmentToMove.SelectedAppointment.CodeSpecialist, this.appointmentToMove.SelectedAppointment.DateTimeAppointment, (int)AppointmentPlaceType.AppointmentToMove);
					if (appTemp == null)
					{
						this.setMenu();
						this.setAgenda();
						return;
					}

					AppointmentManager.DeleteAppointment(this.appointmentToMove.SelectedAppointment);

					// Reloads the list and closes its pane once no appointment is left.
					this.appointmentToMove.InitializeAppointments();
					if (this.appointmentToMove.AppointmentsToMove.Count == 0)
					{
						DockableControlPane pane = this.ultraDockManager.PaneFromControl(this.appointmentToMove);
						pane.Close();
					}
				}

				// Runs whether or not the user confirmed.
				this.setMenu();
			}
		}

		#endregion

		#region Fonctionnalité du menu "Générateur de profil"

		/// <summary>
		/// Fais apparaître le générateur de profil
		/// </summary>
		private void QuestionBuilder()
		{
			ProfilBuilderForm profilFormulaire = new ProfilBuilderForm();
			profilFormulaire.ShowDialog();
		}

		#endregion

		#region Fonctionnalité du menu "Utilisateurs"

		/// <summary>
		/// Fais apparaître le formulaire de gestion des utilisateurs.
		/// </summary>
		private void SetUsers()
		{		
			// The wait cursor stays until the modal dialog returns.
			this.Cursor=Cursors.WaitCursor;	

			UserForm setUsersForm			= new UserForm();
			setUsersForm.ShowDialog();

			this.Cursor=Cursors.Default;
		}

		#endregion

		#region Fonctionnalité du menu "Paramètres"

		/// <summary>
		/// Fais apparaître le formulaire des paramètres.
		/// </summary>
		private void SetParameters()
		{		
			// As in SetUsers, the cursor is restored after the options dialog closes.
			this.Cursor=Cursors.WaitCursor;
			
			OptionsForm setParameters		= new OptionsForm();
			setParameters.ShowDialog();

			this.Cursor=Cursors.Default;
		}

		#endregion

		#region Fonctionnalité du menu "Rappels"

		/// <summary>
		/// Fais apparaître ou disparaître le panneau de rappels.
		/// </summary>
		private void ShowAlerts()
		{
			DockableControlPane pane = this.ultraDockManager.PaneFromControl(this.doubleAlertControl);

			// Toggles the alerts pane between open and closed.
			pane.Closed = !pane.Closed;

			// The active tab is selected whether the pane was just opened or closed, and the menu
			// is updated afterwards.
			this.doubleAlertControl.SelectActiveTab(true);

			this.setMenu();
		}
		#endregion

		#region Fonctionnalité du menu Aide

		/// <summary>
		/// S'occupe d'ouvrir le fichier d'aide.
		/// </summary>
		private void ShowHelp()
		{

			//ouvrir l'aide
			Help.ShowHelp(this, "Help/Meltetec" + ((string)Session.getItem("CodeLangue")).ToLower() + ".chm");
		}
		#endregion
	}
}
