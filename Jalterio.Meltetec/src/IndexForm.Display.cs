/*
 * Handles the display side of the main window. It translates captions from dic.Definitions,
 * rebuilds the day agenda from the calendar's active dates and the selected specialists, and shows
 * the selected appointment's comment. It also turns toolbar tools on and off, refreshes the
 * connected user's alert, and rebuilds the "search next" submenu from the appointment types. Most
 * methods read the same shared state: dayAgenda.SelectedTimeSlot, clipBoard, lastClick, appTypes
 * and the appointment-to-move list. SetAppointmentTypes fills appTypes, which setMenu reads to
 * enable SetWeek. setMenu may call setAgenda when the agenda changed underneath it, and it runs
 * setMenuSecurity last so security can only switch tools off.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinDock;
using Jalterio.Meltetec.BusinessRules;
using Jalterio.Meltetec.Win.Utils;

namespace Jalterio.Meltetec
{
    /// <summary>
    /// Description résumée de IndexForm.
    /// </summary>
    public partial class IndexForm : System.Windows.Forms.Form
    {
        #region Méthodes Privées

        /// <summary>
        /// Méthode qui affecte les traduction à tous les contrôles de la fenêtre
        /// </summary>
        private void setLanguage()
        {
            // The window title is looked up in dic.Definitions under the form's own name; every
            // tool below uses its own tool key as the dictionary key.
            this.Text = (string)this.dic.Definitions["IndexForm"];
            // Top-level menu captions turn '_' into '&', so the letter after it becomes the
            // keyboard access key, e.g. a definition "_Fichier" becomes "&Fichier" and underlines
            // the F.
            this.ultraToolbarsManager.Tools["FichierMenu"].SharedProps.Caption = ((string)this.dic.Definitions["FichierMenu"]).Replace("_", "&");
            this.ultraToolbarsManager.Tools["EditerMenu"].SharedProps.Caption = ((string)this.dic.Definitions["EditerMenu"]).Replace("_", "&");
            this.ultraToolbarsManager.Tools["AffichageMenu"].SharedProps.Caption = ((string)this.dic.Definitions["AffichageMenu"]).Replace("_", "&");
            this.ultraToolbarsManager.Tools["ListesMenu"].SharedProps.Caption = ((string)this.dic.Definitions["ListesMenu"]).Replace("_", "&");
            this.ultraToolbarsManager.Tools["RechercherMenu"].SharedProps.Caption = ((string)this.dic.Definitions["RechercherMenu"]).Replace("_", "&");
            this.ultraToolbarsManager.Tools["ParametrerMenu"].SharedProps.Caption = ((string)this.dic.Definitions["ParametrerMenu"]).Replace("_", "&");
            this.ultraToolbarsManager.Tools["AideMenu"].SharedProps.Caption = ((string)this.dic.Definitions["AideMenu"]).Replace("_", "&");
            // Menu items and buttons take the definition unchanged, so any '_' in their text is
            // shown literally.
            this.ultraToolbarsManager.Tools["Quitter"].SharedProps.Caption = (string)this.dic.Definitions["Quitter"];
            this.ultraToolbarsManager.Tools["SetClient"].SharedProps.Caption = (string)this.dic.Definitions["SetClient"];
            this.ultraToolbarsManager.Tools["AssistantInitialisation"].SharedProps.Caption = (string)this.dic.Definitions["AssistantInitialisation"];
            this.ultraToolbarsManager.Tools["NextApp"].SharedProps.Caption = (string)this.dic.Definitions["NextApp"];
            this.ultraToolbarsManager.Tools["Search"].SharedProps.Caption = (string)this.dic.Definitions["Search"];
            this.ultraToolbarsManager.Tools["Set"].SharedProps.Caption = (string)this.dic.Definitions["Set"];
            this.ultraToolbarsManager.Tools["Help"].SharedProps.Caption = (string)this.dic.Definitions["Help"];
            this.ultraToolbarsManager.Tools["AppToMove"].SharedProps.Caption = (string)this.dic.Definitions["AppToMove"];
            this.ultraToolbarsManager.Tools["List"].SharedProps.Caption = (string)this.dic.Definitions["List"];
            this.ultraToolbarsManager.Tools["Today"].SharedProps.Caption = (string)this.dic.Definitions["Today"];

            this.ultraToolbarsManager.Tools["Cut"].SharedProps.Caption = (string)this.dic.Definitions["Cut"];
            this.ultraToolbarsManager.Tools["Copy"].SharedProps.Caption = (string)this.dic.Definitions["Copy"];
            this.ultraToolbarsManager.Tools["Paste"].SharedProps.Caption = (string)this.dic.Definitions["Paste"];
            this.ultraToolbarsManager.Tools["Delete"].SharedProps.Caption = (string)this.dic.Definitions["Delete"];
            this.ultraToolbarsManager.Tools["Edit"].SharedProps.Caption = (string)this.dic.Definitions["Edit"];
            this.ultraToolbarsManager.Tools["Jalterio"].SharedProps.Caption = (string)this.dic.Definitions["Jalterio"];
            this.ultraToolbarsManager.Tools["SearchAppointment"].SharedProps.Caption = (string)this.dic.Definitions["SearchAppointment"];
            this.ultraToolbarsManager.Tools["SearchClient"].SharedProps.Caption = (string)this.dic.Definitions["SearchClient"];
            this.ultraToolbarsManager.Tools["AppHelp"].SharedProps.Caption = (string)this.dic.Definitions["AppHelp"];
            this.ultraToolbarsManager.Tools["About"].SharedProps.Caption = (string)this.dic.Definitions["About"];

            this.ultraToolbarsManager.Tools["SetWeek"].SharedProps.Caption = (string)this.dic.Definitions["SetWeek"];
            this.ultraToolbarsManager.Tools["SetSpecialists"].SharedProps.Caption = (string)this.dic.Definitions["SetSpecialists"];
            this.ultraToolbarsManager.Tools["SetAppointmentType"].SharedProps.Caption = (string)this.dic.Definitions["SetAppointmentType"];
            this.ultraToolbarsManager.Tools["QuestionBuilder"].SharedProps.Caption = (string)this.dic.Definitions["QuestionBuilder"];
            this.ultraToolbarsManager.Tools["SetUsers"].SharedProps.Caption = (string)this.dic.Definitions["SetUsers"];
            this.ultraToolbarsManager.Tools["NextShortCut"].SharedProps.Caption = (string)this.dic.Definitions["NextShortCut"];
            this.ultraToolbarsManager.Tools["AppointmentList"].SharedProps.Caption = (string)this.dic.Definitions["AppointmentList"];
            this.ultraToolbarsManager.Tools["ClientList"].SharedProps.Caption = (string)this.dic.Definitions["ClientList"];
            this.ultraToolbarsManager.Tools["Lists"].SharedProps.Caption = (string)this.dic.Definitions["Lists"];
            this.ultraToolbarsManager.Tools["Alert"].SharedProps.Caption = (string)this.dic.Definitions["Alert"];
            this.ultraToolbarsManager.Tools["SpecialistsList"].SharedProps.Caption = (string)this.dic.Definitions["SpecialistsList"];
            this.ultraToolbarsManager.Tools["SetParameters"].SharedProps.Caption = (string)this.dic.Definitions["SetParameters"];
            this.ultraToolbarsManager.Tools["CancelCut"].SharedProps.Caption = (string)this.dic.Definitions["CancelCut"];

            // Docked panels get their caption on the dock pane that hosts the control, found
            // through PaneFromControl, not on the control itself.
            DockableControlPane pane = this.ultraDockManager.PaneFromControl(this.panelComment);
            pane.Text = (string)this.dic.Definitions["panelComment"];
            pane = this.ultraDockManager.PaneFromControl(this.panelAlertDown);
            pane.Text = (string)this.dic.Definitions["Rappels"];

            // The docked reminder control uses the same "Rappels" definition as panelAlertDown, so
            // both panes show the same title.
            pane = this.ultraDockManager.PaneFromControl(this.doubleAlertControl);
            pane.Text = (string)this.dic.Definitions["Rappels"];

            pane = this.ultraDockManager.PaneFromControl(this.appointmentToMove);
            // The dictionary key spelling differs from the control field's name; lookups match the
            // exact key, so both must change together.
            pane.Text = (string)this.dic.Definitions["appointementToMove"];

            // The buy button caption is only set when the session's "Demo" item is true.
            if ((bool)Session.getItem("Demo"))
            {
                this.buttonBuyMeltetec.Text = (string)this.dic.Definitions["buttonBuyMeltetec"];
            }
        }

        /// <summary>
        /// Fonction de construction ou d'initialisation de l'agenda'
        /// </summary>
        private void setAgenda()
        {
            /*
             * Gestion de la récursivité
             */
            if (increation == false)
            {
                // increation guards against re-entry: a call arriving while the agenda is being
                // built (for instance from an event raised during CreateControl or
                // SelectExistingPeriod) does not nest, it only sets bloquage so this loop rebuilds
                // once more with fresh dates and specialists.
                increation = true;
                do
                {
                    // bloquage is cleared at the start of each pass, so the loop repeats only if a
                    // nested call happened during this pass.
                    bloquage = false;
                    // A default DateTime acts as the "nothing was selected" marker, tested again
                    // before reselecting.
                    DateTime tempDate = new DateTime();
                    Specialist tempSpecialist = null;
                    // The current selection is captured before rebuilding because SelectedTimeSlot
                    // is cleared just below and the rebuilt control would otherwise lose it.
                    if (this.dayAgenda != null && this.dayAgenda.SelectedTimeSlot != null)
                    {
                        tempDate = this.dayAgenda.SelectedDateTime;
                        tempSpecialist = this.dayAgenda.SelectedSpecialist;
                    }
                    //Recupération des jours et des spécialistes séléctionnés
                    DateTime[] dates = this.singleMonthCalendar.ActiveDates;
                    // SelectedSpecialists is converted to a typed Specialist array, the form
                    // CreateControl receives.
                    Specialist[] spe = (Specialist[])specialistContol.SelectedSpecialists.ToArray(typeof(Specialist));
                    //Initialisation de l'agenda
                    this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                    this.dayAgenda.SelectedTimeSlot = null;
                    // With no active dates or no selected specialist the agenda is emptied rather
                    // than built.
                    if (dates == null || spe == null || spe.Length == 0)
                        this.dayAgenda.ResetControl();
                    else
                        this.dayAgenda.CreateControl(spe, dates);
                    this.Cursor = System.Windows.Forms.Cursors.Default;
                    //Selection automatique du créneau horaire le cas échéant.
                    if (tempDate != new DateTime())
                    {
                        this.SelectExistingPeriod(tempDate, tempSpecialist);
                    }
                } while (bloquage != false);
                //Si la taille de l'écran le permet il est possible d'élargir l'agenda.
                if (this.automaticResize)
                {
                    // The wanted width is 100 pixels per displayed day plus 180; e.g. 5 days give
                    // 5*100+180 = 680.
                    int newWidth = this.dayAgenda.NbDays * 100 + 180;
                    // The agenda is only ever widened here, never narrowed.
                    if (this.dayAgenda.Width < newWidth)
                    {
                        int margeDroite = 18;
                        // At least 175 pixels must remain beside the agenda, the specialist
                        // control and an 18-pixel right margin. Example: form width 1000,
                        // specialist control 200, newWidth 680 gives 1000-680-200-18 = 102, under
                        // 175, so newWidth becomes 1000-175-200-18 = 607.
                        if (this.Width - newWidth - this.specialistContol.Width - margeDroite < 175)
                            newWidth = this.Width - 175 - this.specialistContol.Width - margeDroite;
                        this.dayAgenda.Width = newWidth;
                    }
                }
                // Clearing the flag allows later calls to rebuild again; a nested call that
                // arrives after this point starts a new build.
                this.increation = false;
            }
            else
            {
                // Nested call: flag the running build to loop again instead of rebuilding inside
                // it.
                this.bloquage = true;
                System.Diagnostics.Trace.WriteLine("J'ai fini ma création");
            }
        }

        /// <summary>
        /// Méthode qui affiche les commentaires associés à un rendez-vous
        /// </summary>
        private void setComments()
        {
            // The comment label is emptied when no slot is selected or the selected slot has no
            // appointment.
            if (this.dayAgenda.SelectedTimeSlot != null && this.dayAgenda.SelectedTimeSlot.Appointment != null)
            {
                this.labelComment.Text = this.dayAgenda.SelectedTimeSlot.Appointment.Comment.CommentString;
            }
            else
            {
                this.labelComment.Text = "";
            }
        }

        /// <summary>
        /// Méthode de set des menus en fonction de la gestion de la sécurité au sein de l'application
        /// </summary>
        private void setMenu()
        {           
            //Mettre à jour les libellés de date sur les boutons des raccourcis clavier.
            this.singleMonthCalendar.InitializeDays();

            //Vérification de la concurrence sur l'agenda.
            if (this.dayAgenda.CheckConcurrency())
            {
                // The warning is shown only when the user had a slot selected; the agenda is
                // rebuilt whether or not the warning appears.
                if (this.dayAgenda.SelectedTimeSlot != null)
                {
                    System.Windows.Forms.MessageBox.Show(((string)this.dic.Definitions["Concur5"]).Replace("/n", "\n"), (string)this.dic.Definitions["Warning"], System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
                // Rebuilding through setAgenda keeps the selected slot when it still exists, via
                // SelectExistingPeriod.
                this.setAgenda();
            }
            //Gestion du bouton coller par défaut à false.
            this.ultraToolbarsManager.Tools["Paste"].SharedProps.Enabled = false;

            //Vérification de la concurrence sur les spécialistes
            this.specialistContol.CheckConcurrency();
            // SetWeek needs at least one specialist and one appointment type; the else-if test is
            // the exact complement, so one of the two branches always runs.
            if (this.specialistContol.Specialists.Count == 0 || this.appTypes.Count == 0)
            {
                this.ultraToolbarsManager.Tools["SetWeek"].SharedProps.Enabled = false;
            }
            else if (this.specialistContol.Specialists.Count != 0 && this.appTypes.Count != 0)
            {
                this.ultraToolbarsManager.Tools["SetWeek"].SharedProps.Enabled = true;
            }

            //Gestion des boutons en fonction du contexte (nb de rendez-vous)
            if (this.dayAgenda.SelectedTimeSlot == null || this.specialistContol.SelectedSpecialists.Count == 0)
            {
                if (this.appointmentToMove.SelectedAppointment != null)
                {
                    // CancelCut is offered only when the clipboard holds an appointment whose
                    // IsToMove is 1.
                    if (this.clipBoard != null && this.clipBoard.IsToMove == 1)
                    {
                        this.ultraToolbarsManager.Tools["CancelCut"].SharedProps.Enabled = true;
                    }
                    else
                    {
                        this.ultraToolbarsManager.Tools["CancelCut"].SharedProps.Enabled = false;
                    }
                    this.ultraToolbarsManager.Tools["Cut"].SharedProps.Enabled = true;
                    this.ultraToolbarsManager.Tools["Delete"].SharedProps.Enabled = true;
                }
                else
                {
                    this.ultraToolbarsManager.Tools["Cut"].SharedProps.Enabled = false;
                    this.ultraToolbarsManager.Tools["CancelCut"].SharedProps.Enabled = false;
                    this.ultraToolbarsManager.Tools["Delete"].SharedProps.Enabled = false;
                }
                this.ultraToolbarsManager.Tools["Edit"].SharedProps.Enabled = false;
                this.ultraToolbarsManager.Tools["Copy"].SharedProps.Enabled = false;
                this.ultraToolbarsManager.Tools["Paste"].SharedProps.Enabled = false;
            }
            else
            {
                this.ultraToolbarsManager.Tools["Edit"].SharedProps.Enabled = true;
                // The selected slot holds an appointment: it can be cut, copied or deleted, and
                // pasting onto it is normally refused.
                if (this.dayAgenda.SelectedTimeSlot.Appointment != null)
                {
                    this.ultraToolbarsManager.Tools["Cut"].SharedProps.Enabled = true;
                    this.ultraToolbarsManager.Tools["Copy"].SharedProps.Enabled = true;
                    this.ultraToolbarsManager.Tools["Delete"].SharedProps.Enabled = true;
                    this.ultraToolbarsManager.Tools["Paste"].SharedProps.Enabled = false;
                    // The one exception: while cutting, Paste is enabled if clipBoard.HasSameKey
                    // reports a match with the selected appointment.
                    if (this.clipBoard != null && this.clipBoardIsCutting && this.clipBoard.HasSameKey(this.dayAgenda.SelectedTimeSlot.Appointment))
                    {
                        this.ultraToolbarsManager.Tools["Paste"].SharedProps.Enabled = true;
                    }
                    // When the last click was in the appointment-to-move list, that list's
                    // selection overrides Cut, Delete and CancelCut, and Copy is switched off.
                    if (this.lastClick == LastClick.appointmentToMove)
                    {
                        if (this.appointmentToMove.SelectedAppointment != null)
                        {
                            if (this.clipBoard != null && this.clipBoard.IsToMove == 1)
                            {
                                this.ultraToolbarsManager.Tools["CancelCut"].SharedProps.Enabled = true;
                            }
                            else
                            {
                                this.ultraToolbarsManager.Tools["CancelCut"].SharedProps.Enabled = false;
                            }
                            this.ultraToolbarsManager.Tools["Cut"].SharedProps.Enabled = true;
                            this.ultraToolbarsManager.Tools["Delete"].SharedProps.Enabled = true;
                            this.ultraToolbarsManager.Tools["Copy"].SharedProps.Enabled = false;
                        }
                        else
                        {
                            this.ultraToolbarsManager.Tools["Cut"].SharedProps.Enabled = false;
                            this.ultraToolbarsManager.Tools["CancelCut"].SharedProps.Enabled = false;
                            this.ultraToolbarsManager.Tools["Delete"].SharedProps.Enabled = false;
                            this.ultraToolbarsManager.Tools["Copy"].SharedProps.Enabled = false;
                        }
                    }
                }
                else
                {
                    // An empty slot accepts a paste whenever the clipboard holds anything, cut or
                    // copied.
                    if (this.clipBoard != null)
                    {
                        this.ultraToolbarsManager.Tools["Paste"].SharedProps.Enabled = true;
                    }
                    else
                    {
                        this.ultraToolbarsManager.Tools["Paste"].SharedProps.Enabled = false;
                    }
                    // On an empty slot, Cut and Delete apply only to the to-move list, and only
                    // when it has a selection and was clicked last.
                    if (this.appointmentToMove.SelectedAppointment != null)
                    {
                        if (this.lastClick == LastClick.appointmentToMove)
                        {
                            if (this.clipBoard != null && this.clipBoard.IsToMove == 1)
                            {
                                this.ultraToolbarsManager.Tools["CancelCut"].SharedProps.Enabled = true;
                            }
                            else
                            {
                                this.ultraToolbarsManager.Tools["CancelCut"].SharedProps.Enabled = false;
                            }
                            this.ultraToolbarsManager.Tools["Cut"].SharedProps.Enabled = true;
                            this.ultraToolbarsManager.Tools["Delete"].SharedProps.Enabled = true;
                        }
                        else
                        {
                            this.ultraToolbarsManager.Tools["Cut"].SharedProps.Enabled = false;
                            this.ultraToolbarsManager.Tools["Delete"].SharedProps.Enabled = false;
                        }
                    }
                    else
                    {
                        this.ultraToolbarsManager.Tools["Cut"].SharedProps.Enabled = false;
                        this.ultraToolbarsManager.Tools["Delete"].SharedProps.Enabled = false;
                    }
                    // Copy is never offered on an empty slot.
                    this.ultraToolbarsManager.Tools["Copy"].SharedProps.Enabled = false;
                }
            }

            //Gestion de menus en fonction des  paramètres
            if (this.specialistContol.SelectedSpecialists.Count > 0)
            {
                // NextApp needs at least one selected specialist; NextShortCut additionally needs
                // codeAppointmentTypeNext to differ from -1.
                this.ultraToolbarsManager.Tools["NextApp"].SharedProps.Enabled = true;
                if (this.codeAppointmentTypeNext != -1)
                {
                    this.ultraToolbarsManager.Tools["NextShortCut"].SharedProps.Enabled = true;
                }
                else
                {
                    this.ultraToolbarsManager.Tools["NextShortCut"].SharedProps.Enabled = false;
                }
            }
            else
            {
                // Without a selected specialist, NextApp is disabled but NextShortCut keeps
                // whatever state it had before.
                this.ultraToolbarsManager.Tools["NextApp"].SharedProps.Enabled = false;
            }
            if (this.specialistContol.SelectedSpecialists.Count > 0
                && this.singleMonthCalendar.ActiveDates != null)
            {
                // List needs both a selected specialist and active calendar dates.
                this.ultraToolbarsManager.Tools["List"].SharedProps.Enabled = true;
            }
            else
            {
                this.ultraToolbarsManager.Tools["List"].SharedProps.Enabled = false;
            }

            //Check de concurrence sur la liste des rendez-vous à déplacer.
            string mess;
            // The check reloads the to-move list whenever counts differ; the message box appears
            // only if the user was last working in that list.
            if (this.CheckAppointmentToMoveConcurrency(out mess))
            {
                if (this.lastClick == LastClick.appointmentToMove)
                {
                    System.Windows.Forms.MessageBox.Show(mess, (string)this.dic.Definitions["Warning"], System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }

            //Activation du menu en fonction de l'état du composant de rendez-vous à déplacer
            if (this.appointmentToMove.AppointmentsToMove.Count == 0
                && (this.ultraDockManager.PaneFromControl(this.appointmentToMove)).Closed)
            {
                // AppToMove is disabled only when the list is empty and its pane is closed;
                // pending items or an open pane keep it available.
                this.ultraToolbarsManager.Tools["AppToMove"].SharedProps.Enabled = false;
            }
            else
            {
                this.ultraToolbarsManager.Tools["AppToMove"].SharedProps.Enabled = true;
            }
            // Same rule for Alert: disabled only with no active alert, no future alert and a
            // closed pane.
            if (this.doubleAlertControl.ActivesAlerts.Count == 0
                 && this.doubleAlertControl.FutursAlerts.Count == 0
                 && (this.ultraDockManager.PaneFromControl(this.doubleAlertControl)).Closed)
            {
                this.ultraToolbarsManager.Tools["Alert"].SharedProps.Enabled = false;
            }
            else
            {
                this.ultraToolbarsManager.Tools["Alert"].SharedProps.Enabled = true;
            }

            //détermination des menus qui est disponible selon les droits de l'utilisateur connecté.
            if (((SystemParameters)Session.getItem("SystemParameters")).ApplySecurity == true)
            {
                // Security is applied last so it can override any tool enabled above; it never
                // enables anything.
                this.setMenuSecurity();
            }

        }

        /// <summary>
        /// Modifie les boutons et menu selon la sécurité de l'utilisateur connecté
        /// </summary>
        private void setMenuSecurity()
        {
            // appInterfaces pairs interface keys with toolbar tool keys; every tool whose
            // interface key is absent from permittedInterfaces is disabled.
            foreach (DictionaryEntry myDe in this.appInterfaces)
            {
                if (!this.permittedInterfaces.Contains(myDe.Key))
                {
                    this.ultraToolbarsManager.Tools[myDe.Value.ToString()].SharedProps.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Met à jour l'alerte de l'utilisateur connecté associée au rendez-vous visualisé
        /// </summary>
        private void setAlerts()
        {
            // Only an appointment selected in the agenda can carry an alert to refresh.
            if (this.dayAgenda.SelectedTimeSlot != null
                && this.dayAgenda.SelectedTimeSlot.Appointment != null)
            {
                // The alert currently selected in the reminder control is remembered because
                // InitializeAllAlerts reloads the rows and would lose it.
                Alert AlertSelected = this.doubleAlertControl.GetSelectedAlert();
                // The lookup appointment carries only the specialist, date-time and IsToMove of
                // the selected one; every other argument is null.
                Appointment appointment = new Appointment(dayAgenda.SelectedTimeSlot.Appointment.CodeSpecialist,
                     dayAgenda.SelectedTimeSlot.Appointment.DateTimeAppointment, null, null, null,
                     dayAgenda.SelectedTimeSlot.Appointment.IsToMove, null, null);
                // Only the alert belonging to the connected session user is searched.
                Alert alert = doubleAlertControl.GetAlert(
                   appointment, ((User)Session.getItem("User")).CodeUser);
                if (alert != null)
                {
                    // The replacement alert keeps the old alert date and user but points at the
                    // current state of the selected appointment.
                    Alert alertUpdated = new Alert(this.dayAgenda.SelectedTimeSlot.Appointment,
                        alert.DateAlert, alert.User);
                    alert.Update(alertUpdated);
                    // The reminder control is reloaded after the update so the grid reflects the
                    // change.
                    doubleAlertControl.InitializeAllAlerts();
                    if (AlertSelected != null)
                    {
                        // The earlier selection is restored only if there was one.
                        doubleAlertControl.ActivateRowByAlert(AlertSelected);
                    }
                }
            }
        }

        /// <summary>
        /// Vérification de la concurrence sur les rendez-vous à déplacer
        /// </summary>
        /// <returns>une boolean indiquant la concurrence</returns>
        private bool CheckAppointmentToMoveConcurrency(out string error)
        {
            // error stays empty when no change is detected, so callers must test the return value
            // before showing it.
            error = "";
            // Only counts are compared: the number stored for the to-move list against the number
            // of rows shown.
            int nb = AppointmentManager.CountAppointmentToMove();
            if (this.appointmentToMove.AppointmentsToMove.Count != nb)
            {
                // The "Concur4" text has its "/n" sequences turned into real line breaks before
                // display.
                error = ((string)this.dic.Definitions["Concur4"]).Replace("/n", "\n");
                // The list is reloaded before returning, so after a true result it already matches
                // the stored data.
                this.appointmentToMove.InitializeAppointments();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Méthode qui défini les sous-menus pour la "Recherche de rendez-vous suivant"
        /// </summary>
        private void SetAppointmentTypes()
        {
            // The submenu is rebuilt from scratch on each call, with NextShortCut always as its
            // first entry.
            this.searchNext.Tools.Clear();
            this.searchNext.Tools.AddTool("NextShortCut");
            // appTypes is reloaded here and shared with setMenu, which uses its count to enable
            // SetWeek.
            AppointmentTypeManager appTypeMan = new AppointmentTypeManager();
            this.appTypes = appTypeMan.GetAppointmentTypeList();
            foreach (AppointmentType appType in this.appTypes)
            {
                // Each appointment type gets a button keyed "Next" plus its type code, captioned
                // with the description and tinted with the type's colour.
                ButtonTool button = new ButtonTool("Next" + appType.AppointmentTypeCode);
                button.SharedProps.Caption = appType.Description;
                button.SharedProps.AppearancesSmall.Appearance.BackColor = appType.Color.ToColor();
                // Any tool already registered under that key by an earlier call is removed first,
                // so the fresh button can be added under the same key.
                int i = this.ultraToolbarsManager.Tools.IndexOf("Next" + appType.AppointmentTypeCode);
                if (i != -1)
                {
                    this.ultraToolbarsManager.Tools.RemoveAt(i);
                }
                this.ultraToolbarsManager.Tools.Add(button);
                // The submenu entry references the tool just registered on the manager, by its
                // key.
                this.searchNext.Tools.AddTool("Next" + appType.AppointmentTypeCode);
            }
        }

        #endregion Méthodes Privées
    }
}
