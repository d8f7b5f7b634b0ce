/*
 * Handles the main form's events and toolbar commands. Calendar, agenda, specialist-selector,
 * dock-pane and alert-control events update the form's shared state (lastClick, clipBoard,
 * lastAlertCount) and then call refresh helpers such as setAgenda, setMenu and setComments.
 * Toolbar clicks and quick-start links both arrive as string keys and go through OpenForm, which
 * dispatches each key to a command method. The Tab and command-key overrides move keyboard focus
 * between the agenda, the month calendar, the to-move list and the specialist selector, depending
 * on whether the to-move pane is open. The list-printing methods load a DataSet, give its columns
 * captions from the dictionary, build a Printing with matching columns and show it in a modal
 * preview.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using Infragistics.Win.UltraWinDock;
using Jalterio.Meltetec.Win.Utils;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolbars;
using Jalterio.Meltetec.BusinessRules;
using System.Collections.Generic;

namespace Jalterio.Meltetec
{
    public partial class IndexForm : Form
    {
        /// <summary>
        /// Designer components are released only on an explicit dispose; when disposing is false,
        /// only the base cleanup runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// A new active day changes what both the menu state and the agenda contents depend on, so
        /// both are refreshed.
        /// </summary>
        private void singleMonthCalendar_ActiveDayChange(object sender, EventArgs e)
        {
            setMenu();
            setAgenda();
        }

        /// <summary>
        /// lastClick is set before the refresh calls, so anything that reads it during setComments
        /// or setMenu sees the agenda as the latest click source.
        /// </summary>
        private void dayAgenda_SelecedTimeSlotChanged(object sender, EventArgs e)
        {
            lastClick = LastClick.agenda;
            setComments();
            setMenu();
        }

        private void IndexForm_Resize(object sender, EventArgs e)
        {
            // Layout adjustments are skipped while the window is minimized.
            if (WindowState != FormWindowState.Minimized)
            {
                // When the month calendar is squeezed below 175 pixels, the specialist selector is
                // capped at 200 pixels and the agenda gives up the shortfall.
                if (singleMonthCalendar.Width < 175)
                {
                    if (specialistContol.Width > 200)
                    {
                        specialistContol.Width = 200;
                    }
                    if (singleMonthCalendar.Width < 175)
                    {
                        // The added value is negative: a 160-pixel calendar makes the agenda 15
                        // pixels narrower.
                        dayAgenda.Width += singleMonthCalendar.Width - 175;
                    }
                }
                // In demo mode, with the form at least 756 pixels wide, the buy button sits at the
                // top, placed from the agenda's width. For example, Width 1000 and an agenda of
                // 700 give x = 286. The return stops the narrow-form rule below from moving it
                // again.
                if ((bool)Session.getItem("Demo") && Width >= 756)
                {
                    buttonBuyMeltetec.Location = new Point(Width - dayAgenda.Width - 14, 0);
                    return;
                }
                // Outside that case, a form narrower than 796 pixels aligns the button with the
                // agenda's left edge; at 796 or more the button keeps its current position.
                if (Width < 796)
                {
                    buttonBuyMeltetec.Location = new Point(dayAgenda.Left, 0);
                }
            }
        }

        private void specialistContol_SelectedSpecialistsChanged(object sender, EventArgs e)
        {
            // With no specialist selected, the agenda title falls back to the base title plus the
            // weekly or daily suffix, chosen from the current display mode.
            if (specialistContol.SelectedSpecialists.Count == 0)
            {
                dayAgenda.SetTitle((string)dic.Definitions["dayAgendaTitle"] + (dayAgenda.ModeDisplayWeek ? (string)dic.Definitions["dayAgendaHebdo"] : (string)dic.Definitions["dayAgendaJour"]));
            }
            // The calendar gets a typed array copy of the ArrayList selection;
            // ToArray(typeof(Specialist)) throws InvalidCastException if any entry is not a
            // Specialist.
            singleMonthCalendar.Specialists = (Specialist[])specialistContol.SelectedSpecialists.ToArray(typeof(Specialist));
            setAgenda();
            setMenu();
        }

        /// <summary>
        /// Each toolbar tool is identified by its Key, which must match a case in OpenForm for
        /// anything to happen.
        /// </summary>
        private void ultraToolbarsManager1_ToolClick(object sender, ToolClickEventArgs e)
        {
            OpenForm(e.Tool.Key);
        }

        /// <summary>
        /// The sender is cast to string and used directly as the tool key, so quick-start links run
        /// the same commands as toolbar tools.
        /// </summary>
        private void Qsf_LinkClicked(object sender, EventArgs e)
        {
            OpenForm((string)sender);
        }

        /// <summary>
        /// Maps a tool key to its command. Each recognised key returns at once, so only unmatched
        /// keys reach the numbered-shortcut test at the end, and keys that match nothing at all are
        /// ignored.
        /// </summary>
        private void OpenForm(string toolkey)
        {
            switch (toolkey)
            {
                case "Edit":
                    Edit();
                    return;
                case "Alert":
                    ShowAlerts();
                    return;
                case "List":
                    List();
                    return;
                case "AppToMove":
                    AppToMove();
                    return;
                case "SearchClient":
                    SearchClient();
                    return;
                case "SearchAppointment":
                    SearchAppointment();
                    return;
                case "Cut":
                    Cut();
                    return;
                case "Copy":
                    Copy();
                    return;
                case "Paste":
                    Paste();
                    return;
                case "Delete":
                    Delete();
                    return;
                case "Today":
                    Today();
                    return;
                case "SetWeek":
                    SetWeek();
                    return;
                case "SetSpecialists":
                    SetSpecialists();
                    return;
                case "SetAppointmentType":
                    SetAppointments();
                    return;
                case "SetClient":
                {
                    // The client dialog is opened modally with true passed to its constructor, and
                    // nothing is refreshed after it closes.
                    ClientForm clientForm = new ClientForm(true);
                    clientForm.ShowDialog();
                    return;
                }
                case "QuestionBuilder":
                    QuestionBuilder();
                    return;
                case "AppointmentList":
                    AppointmentList();
                    return;
                case "SpecialistsList":
                    SpecialistList();
                    return;
                case "ClientList":
                    ClientList();
                    return;
                case "SetUsers":
                    SetUsers();
                    return;
                case "SetParameters":
                    SetParameters();
                    return;
                case "Jalterio":
                    System.Diagnostics.Process.Start("http://www.vendor.example");
                    return;
                case "About":
                    About();
                    return;
                case "AssistantInitialisation":
                    GC.Collect();
                    // A new quick-start form is created when none exists or the previous one is
                    // hidden, and its LinkClicked is wired back into this method. A form that is
                    // still visible is only brought to the front.
                    if (Qsf == null || !Qsf.Visible)
                    {
                        Qsf = new QuickStartForm();
                        Qsf.LinkClicked += new EventHandler(Qsf_LinkClicked);
                        Qsf.Show();
                        return;
                    }
                    Qsf.Activate();
                    Qsf.Show();
                    return;
                case "NextShortCut":
                    // The generic next shortcut uses the stored type code in
                    // codeAppointmentTypeNext.
                    Next(codeAppointmentTypeNext);
                    return;
                case "AppHelp":
                    ShowHelp();
                    return;
                case "Quitter":
                    Application.Exit();
                    return;
                case "CancelCut":
                    CancelAppToMoveCut();
                    return;
            }
            // Keys made of Next plus a number reach Next with that number: Next12 passes the digit
            // test on '1' and parses "12". NextShortCut is matched earlier, so it never reaches
            // this test.
            if (toolkey.StartsWith("Next") && char.IsNumber(toolkey[4]))
            {
                Next(int.Parse(toolkey.Substring(4)));
            }
        }

        /// <summary>
        /// Marks the to-move list as the latest click source before the menu refresh; it is the
        /// counterpart of the agenda's time-slot handler.
        /// </summary>
        private void appointmentToMove_AppointmentClick(object sender, EventArgs e)
        {
            lastClick = LastClick.appointmentToMove;
            setMenu();
        }

        /// <summary>
        /// Only close buttons are handled. Closing either pane by hand runs the same cleanup as
        /// closing it from code: for the to-move pane, the selection and any to-move clipboard
        /// entry are cleared; for the alert pane, the Alert tool is disabled.
        /// </summary>
        private void ultraDockManager_AfterPaneButtonClick(object sender, PaneButtonEventArgs e)
        {
            if (e.Button == PaneButton.Close)
            {
                if (e.Pane == ultraDockManager.PaneFromControl(appointmentToMove))
                {
                    closeAppToMove();
                    return;
                }
                if (e.Pane == ultraDockManager.PaneFromControl(doubleAlertControl))
                {
                    closeDoubleAlertControl();
                }
            }
        }

        /// <summary>
        /// Deselecting calendar days only needs the agenda rebuilt.
        /// </summary>
        private void singleMonthCalendar_DeSelection(object sender, EventArgs e)
        {
            setAgenda();
        }

        /// <summary>
        /// Navigates to an appointment's slot. If the specialist is not already selected, the
        /// selection is replaced by that one specialist and the others are dropped. The calendar
        /// then jumps to the date, and the agenda selects and focuses the matching slot when one
        /// exists.
        /// </summary>
        private void SelectPeriod(DateTime dateTime, Specialist specialist)
        {
            if (!specialistContol.SelectedSpecialists.Contains(specialist))
            {
                ArrayList specialists = new ArrayList();
                specialists.Add(specialist);
                specialistContol.SelectedSpecialists = specialists;
            }
            singleMonthCalendar.ShowAndSelectDate(dateTime);
            dayAgenda.SelectTimeSlot(specialist, dateTime);
            if (dayAgenda.SelectedTimeSlot != null)
            {
                dayAgenda.SelectedTimeSlot.Focus();
            }
        }

        /// <summary>
        /// Same slot selection as SelectPeriod, but the specialist selection and calendar date are
        /// left untouched; if the agenda has no matching slot, focus does not change.
        /// </summary>
        private void SelectExistingPeriod(DateTime dateTime, Specialist specialist)
        {
            dayAgenda.SelectTimeSlot(specialist, dateTime);
            if (dayAgenda.SelectedTimeSlot != null)
            {
                dayAgenda.SelectedTimeSlot.Focus();
            }
        }

        /// <summary>
        /// Double-clicking in the agenda runs the same Edit command as the Edit tool.
        /// </summary>
        private void dayAgenda_DoubleClick(object sender, EventArgs e)
        {
            Edit();
        }

        private void appReg_AppointmentChanged(object sender, EventArgs e)
        {
            // The sender is cast to the AppointmentRegisterForm that raised the change, and its
            // active appointment is read.
            Appointment appointment = ((AppointmentRegisterForm)sender).ActiveAppointment;
            // If the changed appointment has the clipboard entry's date/time and specialist, the
            // clipboard is replaced with the changed object, so it holds the current one instead
            // of the earlier copy.
            if (clipBoard != null && appointment.DateTimeAppointment == clipBoard.DateTimeAppointment && appointment.Specialist == clipBoard.Specialist)
            {
                clipBoard = appointment;
            }
            // Any saved change refreshes the agenda, menu, comments and alerts together.
            setAgenda();
            setMenu();
            setComments();
            setAlerts();
        }

        private void ultraToolbarsManager1_BeforeToolbarListDropdown(object sender, BeforeToolbarListDropdownEventArgs e)
        {
            // Cancelling every toolbar list dropdown keeps the toolbars' own list menu from
            // opening.
            e.Cancel = true;
        }

        private void dayAgenda_SwitchMode(object sender, EventArgs e)
        {
            // switchView receives the agenda's current mode flag, which is true when
            // ModeDisplayWeek is set.
            switchView(dayAgenda.ModeDisplayWeek);
        }

        private void searchNext_BeforeToolDropdown(object sender, BeforeToolDropdownEventArgs e)
        {
            // Appointment types are reloaded each time before the Next dropdown opens; if none
            // exist, setMenu runs with the now-empty list.
            SetAppointmentTypes();
            if (appTypes.Count == 0)
            {
                setMenu();
            }
        }

        private void Editor_BeforeToolDropdown(object sender, BeforeToolDropdownEventArgs e)
        {
            // Before the editing menu opens, the focused agenda slot becomes the selected one, so
            // the selection matches the keyboard focus when a command is chosen.
            dayAgenda.SelectFocusTimeSlot();
        }

        private void AppointmentToMoveEditor_BeforeToolDropdown(object sender, BeforeToolDropdownEventArgs e)
        {
            // Same step for the to-move list: its focused cell becomes the selection before the
            // dropdown opens.
            appointmentToMove.SelectFocusCell();
        }

        private void linkLabelAlert_Click(object sender, EventArgs e)
        {
            // Clicking the alert banner opens the alerts if the control is hidden; otherwise it
            // switches the visible control to its active tab.
            if (!doubleAlertControl.Visible)
            {
                ShowAlerts();
                return;
            }
            doubleAlertControl.SelectActiveTab(true);
        }

        private void doubleAlertControl_ActiveNewAlerts(object sender, EventArgs e)
        {
            // nbAlert is the count of alerts that became active since lastAlertCount: 3 known and
            // 5 active gives 2. The popup appears only when the active count grew; otherwise
            // lastAlertCount stays as it is here.
            int nbAlert = doubleAlertControl.ActivesAlerts.Count > lastAlertCount ? doubleAlertControl.ActivesAlerts.Count - lastAlertCount : doubleAlertControl.ActivesAlerts.Count;
            if (doubleAlertControl.ActivesAlerts.Count > lastAlertCount)
            {
                showNewAlertsPopup(nbAlert);
            }
        }

        /// <summary>
        /// Enables the Alert tool, shows the banner pane pinned, and starts the timer whose tick
        /// closes the banner again. One alert gets the singular message; several get the plural
        /// message formatted with the count.
        /// </summary>
        private void showNewAlertsPopup(int nbAlert)
        {
            if (nbAlert > 0)
            {
                timer.Start();
                ((ButtonTool)ultraToolbarsManager.Tools["Alert"]).SharedProps.Enabled = true;
                DockableControlPane pane = ultraDockManager.PaneFromControl(panelAlertDown);
                pane.Show();
                pane.Pinned = true;
                if (nbAlert == 1)
                {
                    linkLabelAlert.Text = (string)dic.Definitions["NouvRappelMess"];
                }
                else
                {
                    linkLabelAlert.Text = string.Format((string)dic.Definitions["NouvRappelsMess"], nbAlert);
                }
                // Recording the current total means these alerts are not counted again as new on
                // the next notification.
                lastAlertCount = doubleAlertControl.ActivesAlerts.Count;
            }
        }

        private void doubleAlertControl_ActiveAlertsCountChange(object sender, EventArgs e)
        {
            // Keeps lastAlertCount in step when alerts are removed as well as added. Once both the
            // active and future lists are empty, the alert pane closes.
            lastAlertCount = doubleAlertControl.ActivesAlerts.Count;
            if (doubleAlertControl.ActivesAlerts.Count == 0 && doubleAlertControl.FutursAlerts.Count == 0)
            {
                closeDoubleAlertControl();
            }
        }

        private void doubleAlertControl_FuturAlertsCountChange(object sender, EventArgs e)
        {
            // Same empty check as for active alerts, so the pane closes whichever list empties
            // last.
            if (doubleAlertControl.ActivesAlerts.Count == 0 && doubleAlertControl.FutursAlerts.Count == 0)
            {
                closeDoubleAlertControl();
            }
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // The banner closes on the first tick and the timer stops until showNewAlertsPopup
            // starts it again.
            DockableControlPane pane = ultraDockManager.PaneFromControl(panelAlertDown);
            pane.Close();
            timer.Stop();
        }

        private void doubleAlertControl_FuturNewAlerts(object sender, EventArgs e)
        {
            // A future alert is enough to enable the Alert tool; the check skips setting a
            // property that is already enabled.
            if (!((ButtonTool)ultraToolbarsManager.Tools["Alert"]).SharedProps.Enabled)
            {
                ((ButtonTool)ultraToolbarsManager.Tools["Alert"]).SharedProps.Enabled = true;
            }
        }

        private void doubleAlertControl_AlertDoubleClick(object sender, EventArgs e)
        {
            // Jumps to the appointment behind the selected alert, switching the specialist
            // selection through SelectPeriod if needed.
            Alert alert = doubleAlertControl.GetSelectedAlert();
            SelectPeriod(alert.Appointment.DateTimeAppointment, alert.Appointment.Specialist);
        }

        private void labelSpecialistHeader_Paint(object sender, PaintEventArgs e)
        {
            // Draws black left, right and top borders on the header label and leaves the bottom
            // edge undrawn. The right line sits at Width - 1 so it stays inside the label.
            e.Graphics.DrawLine(new Pen(Color.Black), new Point(0, 0), new Point(0, labelSpecialistHeader.Height));
            e.Graphics.DrawLine(new Pen(Color.Black), new Point(labelSpecialistHeader.Width - 1, 0), new Point(labelSpecialistHeader.Width - 1, labelSpecialistHeader.Height));
            e.Graphics.DrawLine(new Pen(Color.Black), new Point(0, 0), new Point(labelSpecialistHeader.Width, 0));
        }

        private void appTypes_AppTypesChanged(object sender, EventArgs e)
        {
            // A fresh manager reloads appTypes each time the type dialog raises AppTypesChanged,
            // then the menu is refreshed.
            AppointmentTypeManager appointmentTypeManager = new AppointmentTypeManager();
            appTypes = appointmentTypeManager.GetAppointmentTypeList();
            setMenu();
        }

        private void specialists_SpecialistChanged(object sender, EventArgs e)
        {
            // Only a drop below two specialists triggers a menu refresh here; the other checks run
            // in SetSpecialists after the dialog closes.
            if (SpecialistManager.ListSpecialists().Count < 2)
            {
                setMenu();
            }
        }

        private void appointmentToMove_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Escape (character 27) goes through AppToMove, which toggles the pane and so closes
            // it while open. Tab moves to the next tab stop, nesting into containers and wrapping
            // at the end.
            if (e.KeyChar == (char)27)
            {
                AppToMove();
                return;
            }
            if (e.KeyChar == '\t')
            {
                SelectNextControl(appointmentToMove, true, true, true, true);
            }
        }

        private void buttonBuyMeltetec_Click(object sender, EventArgs e)
        {
            // Opens the purchase page in the default browser, with the session's language code in
            // lower case as a query parameter.
            System.Diagnostics.Process.Start("http://www.vendor.example/meltetec/buy.php?language=" + Session.getItem("CodeLangue").ToString().ToLower());
        }

        /// <summary>
        /// Custom tab order. Forward Tab from the agenda, or from the calendar when the agenda is
        /// not a tab stop, goes to the to-move list if its pane is open. Backward Tab from the
        /// specialist selector goes to the open to-move list, otherwise to the agenda when it is a
        /// tab stop. Every other case uses the standard order.
        /// </summary>
        protected override bool ProcessTabKey(bool forward)
        {
            // && binds before ||, so this reads: the agenda contains focus, or (the calendar
            // contains focus and the agenda is not a tab stop).
            if (dayAgenda.ContainsFocus || singleMonthCalendar.ContainsFocus && !dayAgenda.TabStop)
            {
                if (!ultraDockManager.PaneFromControl(appointmentToMove).Closed && forward)
                {
                    return appointmentToMove.Focus();
                }
            }
            if (ActiveControl == specialistContol && !forward)
            {
                if (!ultraDockManager.PaneFromControl(appointmentToMove).Closed)
                {
                    return appointmentToMove.Focus();
                }
                if (dayAgenda.TabStop)
                {
                    return dayAgenda.Focus();
                }
            }
            return base.ProcessTabKey(forward);
        }

        /// <summary>
        /// Applies the same routing as ProcessTabKey when the form is selected. From the agenda, or
        /// from the calendar without a tabbable agenda, focus goes to the open to-move list.
        /// Otherwise the calendar hands focus to the agenda when it is a tab stop, or else to the
        /// specialist selector.
        /// </summary>
        protected override void Select(bool directed, bool forward)
        {
            if (ActiveControl == dayAgenda || ActiveControl == singleMonthCalendar && !dayAgenda.TabStop)
            {
                if (!ultraDockManager.PaneFromControl(appointmentToMove).Closed)
                {
                    appointmentToMove.Focus();
                    return;
                }
            }
            if (ActiveControl == singleMonthCalendar && dayAgenda.TabStop)
            {
                dayAgenda.Focus();
                return;
            }
            if (ActiveControl == singleMonthCalendar)
            {
                specialistContol.Select();
                return;
            }
            base.Select(directed, forward);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // While the to-move list holds focus, Tab sends focus to the specialist selector. The
            // Shift branch sends it to the agenda or, when the agenda is not a tab stop, to the
            // month calendar.
            if (appointmentToMove.ContainsFocus)
            {
                if (keyData == Keys.Tab && Control.ModifierKeys != Keys.Shift)
                {
                    specialistContol.Select();
                }
                else if (keyData == Keys.Tab && Control.ModifierKeys == Keys.Shift)
                {
                    if (dayAgenda.TabStop)
                    {
                        dayAgenda.Select();
                    }
                    else
                    {
                        singleMonthCalendar.Select();
                    }
                }
                // Returning true marks the Tab key as handled, so the base class does not process it
                // while the to-move list has focus.
                return (keyData & Keys.KeyCode) == Keys.Tab;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void AppToMove()
        {
            DockableControlPane pane = ultraDockManager.PaneFromControl(appointmentToMove);
            // Closed is flipped first, so the following check tests the pane's new state.
            pane.Closed = !pane.Closed;
            if (pane.Closed)
            {
                // Closing clears the to-move selection, drops a clipboard entry that came from the
                // list (IsToMove non-zero) and refreshes the menu.
                closeAppToMove();
                appointmentToMove.DeSelectAppointments();
                if (clipBoard != null && clipBoard.IsToMove != 0)
                {
                    clipBoard = null;
                }
                setMenu();
                return;
            }
            if (appointmentToMove.AppointmentsToMove.Count < 0)
            {
                pane.Closed = true;
                setMenu();
            }
        }

        /// <summary>
        /// Cleanup shared by the pane's close button and AppToMove. Clipboard entries with IsToMove
        /// set to zero survive, so a normal cut or copy is kept.
        /// </summary>
        private void closeAppToMove()
        {
            appointmentToMove.DeSelectAppointments();
            if (clipBoard != null && clipBoard.IsToMove != 0)
            {
                clipBoard = null;
            }
            setMenu();
        }

        private void closeDoubleAlertControl()
        {
            ((ButtonTool)ultraToolbarsManager.Tools["Alert"]).SharedProps.Enabled = false;
            doubleAlertControl.SelectActiveTab(true);
            DockableControlPane pane = ultraDockManager.PaneFromControl(doubleAlertControl);
            pane.Close();
            setMenu();
        }

        private void SetSpecialists()
        {
            // The specialist dialog is modal, with SpecialistChanged wired to the count check.
            // After it closes, the selector re-checks for concurrent changes, and the agenda is
            // reset and rebuilt only if it currently has a schedule.
            SpecialistForm specialistForm = new SpecialistForm();
            specialistForm.SpecialistChanged += new EventHandler(specialists_SpecialistChanged);
            specialistForm.ShowDialog();
            specialistContol.CheckConcurrency();
            if (dayAgenda.HasSchedule())
            {
                dayAgenda.ResetControl();
                setAgenda();
            }
        }

        private void SetWeek()
        {
            // The schedule dialog gets the calendar's active dates (an empty list when none are
            // active) and the selected specialists.
            ArrayList dates;
            DateTime[] activeDates = singleMonthCalendar.ActiveDates;
            if (activeDates == null)
            {
                dates = new ArrayList();
            }
            else
            {
                dates = new ArrayList(activeDates);
            }
            // The to-move count is taken before the dialog and compared afterwards; any difference
            // reloads the to-move list.
            int countToMove = AppointmentManager.CountAppointmentToMove();
            ScheduleForm scheduleForm = new ScheduleForm(dates, specialistContol.SelectedSpecialists);
            scheduleForm.ShowDialog();
            if (countToMove != AppointmentManager.CountAppointmentToMove())
            {
                appointmentToMove.InitializeAppointments();
            }
            // The AppToMove tool is enabled whenever to-move appointments exist, but this method
            // never disables it.
            if (AppointmentManager.CountAppointmentToMove() > 0)
            {
                ultraToolbarsManager.Tools["AppToMove"].SharedProps.Enabled = true;
            }
            // Calendar days are always reinitialised, while the agenda is rebuilt only when its
            // CheckConcurrency returns true.
            singleMonthCalendar.InitializeDays();
            if (dayAgenda.CheckConcurrency())
            {
                setAgenda();
            }
        }

        private void SetAppointments()
        {
            // The appointment type dialog is modal; its AppTypesChanged event reloads appTypes
            // through appTypes_AppTypesChanged.
            AppointmentTypeForm appointmentTypeForm = new AppointmentTypeForm();
            appointmentTypeForm.AppTypesChanged += new EventHandler(appTypes_AppTypesChanged);
            appointmentTypeForm.ShowDialog();
        }

        private void SearchClient()
        {
            // Client search runs in its own modal dialog, with no refresh afterwards.
            SearchClientForm searchClientForm = new SearchClientForm();
            searchClientForm.ShowDialog();
        }

        private void List()
        {
        }

        private void SpecialistList()
        {
            // The wait cursor covers the data load and the building of the print document, and is
            // restored before the modal preview opens.
            this.Cursor = Cursors.WaitCursor;
            DataSet ds = SpecialistManager.ListActivesSpecialistsDataSet();
            SetSpecialistColumnLanguage(ds);
            Printing printing = new Printing(ds, (string)dic.Definitions["SpecListTitle"], true, PrintFontSize.Normal);
            // Each PrintingColumn pairs a DataSet column name with its localized header, a width
            // and a value type; the four specialist columns get 25 each.
            printing.AddColumn(new PrintingColumn("Nom", (string)dic.Definitions["SpecListLName"], 25, PrintingColumnType.Text));
            printing.AddColumn(new PrintingColumn("Prénom", (string)dic.Definitions["SpecListFName"], 25, PrintingColumnType.Text));
            printing.AddColumn(new PrintingColumn("Groupe", (string)dic.Definitions["SpecListGroup"], 25, PrintingColumnType.Text));
            printing.AddColumn(new PrintingColumn("Intervalle de l'emploi du temps", (string)dic.Definitions["SpecListInter"], 25, PrintingColumnType.Numeric));
            PrintingForm printingForm = new PrintingForm(printing.PrintDocument);
            this.Cursor = Cursors.Default;
            printingForm.ShowDialog();
        }

        private void SetSpecialistColumnLanguage(DataSet ds)
        {
            // Captions are set on the first table's columns by name. A name that does not match
            // the DataSet makes the indexer return null, and setting Caption then throws.
            ds.Tables[0].Columns["Nom"].Caption = (string)dic.Definitions["SpecListLName"];
            ds.Tables[0].Columns["Prénom"].Caption = (string)dic.Definitions["SpecListFName"];
            ds.Tables[0].Columns["Groupe"].Caption = (string)dic.Definitions["SpecListGroup"];
            ds.Tables[0].Columns["Intervalle de l'emploi du temps"].Caption = (string)dic.Definitions["SpecListInter"];
        }

        private void AppointmentList()
        {
            // Collects the calendar's active dates (empty when none are active) and the codes of
            // the selected specialists, which filter the appointment query.
            ArrayList dates;
            DateTime[] activeDates = singleMonthCalendar.ActiveDates;
            if (activeDates == null)
            {
                dates = new ArrayList();
            }
            else
            {
                dates = new ArrayList(activeDates);
            }
            ArrayList codes = new ArrayList();
            for (int i = 0; i < specialistContol.SelectedSpecialists.Count; i++)
            {
                codes.Add(((Specialist)specialistContol.SelectedSpecialists[i]).CodeSpecialist);
            }
            this.Cursor = Cursors.WaitCursor;
            DataSet ds = AppointmentManager.SelectAppointmentList(codes, dates);
            SetAppointmentColumnLanguage(ds);
            // PrintingAppointment is used here instead of the base Printing class; its eight
            // columns have widths adding up to 145.
            Printing printing = new PrintingAppointment(ds, (string)dic.Definitions["AppListTitle"], true, PrintFontSize.Normal);
            printing.AddColumn(new PrintingColumn("Spécialiste", (string)dic.Definitions["AppListSpec"], 20, PrintingColumnType.Text));
            printing.AddColumn(new PrintingColumn("Date", (string)dic.Definitions["AppListDate"], 10, PrintingColumnType.Date));
            printing.AddColumn(new PrintingColumn("Heure", (string)dic.Definitions["AppListHour"], 10, PrintingColumnType.Text));
            printing.AddColumn(new PrintingColumn("Description", (string)dic.Definitions["AppListDesc"], 45, PrintingColumnType.Text));
            printing.AddColumn(new PrintingColumn("Client", (string)dic.Definitions["AppListClient"], 20, PrintingColumnType.Text));
            printing.AddColumn(new PrintingColumn("Téléphone", (string)dic.Definitions["AppListTel"], 15, PrintingColumnType.Phone));
            printing.AddColumn(new PrintingColumn("Dossier", (string)dic.Definitions["AppListDossier"], 10, PrintingColumnType.Numeric));
            printing.AddColumn(new PrintingColumn("Type rendez-vous", (string)dic.Definitions["AppListAppType"], 15, PrintingColumnType.Text));
            PrintingForm printingForm = new PrintingForm(printing.PrintDocument);
            this.Cursor = Cursors.Default;
            printingForm.ShowDialog();
        }

        private void SetAppointmentColumnLanguage(DataSet ds)
        {
            // Same captioning as for specialists, using the eight appointment column names that
            // are added to the printout below.
            ds.Tables[0].Columns["Spécialiste"].Caption = (string)dic.Definitions["AppListSpec"];
            ds.Tables[0].Columns["Date"].Caption = (string)dic.Definitions["AppListDate"];
            ds.Tables[0].Columns["Heure"].Caption = (string)dic.Definitions["AppListHour"];
            ds.Tables[0].Columns["Description"].Caption = (string)dic.Definitions["AppListDesc"];
            ds.Tables[0].Columns["Client"].Caption = (string)dic.Definitions["AppListClient"];
            ds.Tables[0].Columns["Téléphone"].Caption = (string)dic.Definitions["AppListTel"];
            ds.Tables[0].Columns["Dossier"].Caption = (string)dic.Definitions["AppListDossier"];
            ds.Tables[0].Columns["Type rendez-vous"].Caption = (string)dic.Definitions["AppListAppType"];
        }

        private void ClientList()
        {
            // Prints the DataSet from GetAllClients with the same load, caption, build and preview
            // steps as the other lists.
            this.Cursor = Cursors.WaitCursor;
            DataSet ds = ClientManager.GetAllClients();
            SetClientColumnLanguage(ds);
            Printing printing = new Printing(ds, (string)dic.Definitions["ClientListTitle"], true, PrintFontSize.Normal);
            printing.AddColumn(new PrintingColumn("Nom", (string)dic.Definitions["ClientListLName"], 25, PrintingColumnType.Text));
            printing.AddColumn(new PrintingColumn("Prénom", (string)dic.Definitions["ClientListFName"], 25, PrintingColumnType.Text));
            printing.AddColumn(new PrintingColumn("Date de naissance", (string)dic.Definitions["ClientListBirth"], 19, PrintingColumnType.Date));
            printing.AddColumn(new PrintingColumn("Téléphone", (string)dic.Definitions["ClientListTel"], 22, PrintingColumnType.Phone));
            printing.AddColumn(new PrintingColumn("Dossier", (string)dic.Definitions["ClientListDossier"], 9, PrintingColumnType.Numeric));
            PrintingForm printingForm = new PrintingForm(printing.PrintDocument);
            this.Cursor = Cursors.Default;
            printingForm.ShowDialog();
        }

        private void SetClientColumnLanguage(DataSet ds)
        {
            // These column names must match the DataSet returned by GetAllClients.
            ds.Tables[0].Columns["Nom"].Caption = (string)dic.Definitions["ClientListLName"];
            ds.Tables[0].Columns["Prénom"].Caption = (string)dic.Definitions["ClientListFName"];
            ds.Tables[0].Columns["Date de naissance"].Caption = (string)dic.Definitions["ClientListBirth"];
            ds.Tables[0].Columns["Téléphone"].Caption = (string)dic.Definitions["ClientListTel"];
            ds.Tables[0].Columns["Dossier"].Caption = (string)dic.Definitions["ClientListDossier"];
        }
    }
}
