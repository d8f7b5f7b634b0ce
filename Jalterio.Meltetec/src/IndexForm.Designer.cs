using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security.Principal;
using Jalterio.Meltetec.Win.Utils;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinEditors;
using Jalterio.Meltetec.BusinessRules;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinDock;
using System.Runtime.InteropServices;

namespace Jalterio.Meltetec
{
	public partial class IndexForm : Form
	{
		/// <summary>
		/// Each toolbar or menu entry is matched by key to a tool in ultraToolbarsManager.Tools, so
		/// keys must match exactly and captions come from there.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar7 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("mainToolBar");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool8 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("NextApp");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool26 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Alert");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool27 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AppToMove");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool14 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Search");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool13 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Lists");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool28 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Today");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool29 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Cut");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool30 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Copy");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool31 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Paste");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool32 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool33 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool12 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Set");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool15 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Help");
			Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar2 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("Appointment");
			Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar3 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("menuToolBar");
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("FichierMenu");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("EditerMenu");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool3 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("AffichageMenu");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool4 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("ListesMenu");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool5 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("RechercherMenu");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool6 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("ParametrerMenu");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool7 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("AideMenu");
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool9 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("NextApp");
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("NextShortCut");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool10 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Search");
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SearchAppointment");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SearchClient");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool11 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Set");
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SetSpecialists");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SetAppointmentType");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SetWeek");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("QuestionBuilder");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SetUsers");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SetParameters");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool18 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Help");
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool45 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AppHelp");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool46 = new Infragistics.Win.UltraWinToolbars.ButtonTool("About");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool47 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Jalterio");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool48 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AppToMove");
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool51 = new Infragistics.Win.UltraWinToolbars.ButtonTool("List");
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool49 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Today");
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool50 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Cut");
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool52 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Copy");
			Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool53 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Paste");
			Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool54 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete");
			Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool55 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit");
			Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool56 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Jalterio");
			Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(IndexForm));
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool57 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SearchAppointment");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool58 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SearchClient");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool59 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AppHelp");
			Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool60 = new Infragistics.Win.UltraWinToolbars.ButtonTool("About");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool61 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SetWeek");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool62 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SetSpecialists");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool63 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SetAppointmentType");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool64 = new Infragistics.Win.UltraWinToolbars.ButtonTool("QuestionBuilder");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool65 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SetUsers");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool66 = new Infragistics.Win.UltraWinToolbars.ButtonTool("NextShortCut");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool19 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Editor");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool67 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool68 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Cut");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool69 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Copy");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool70 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Paste");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool71 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool20 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("AppointmentToMoveEditor");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool72 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Cut");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool73 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CancelCut");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool74 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool21 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("CalendarContext");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool75 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Today");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool22 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("NextApp");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool76 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AppointmentList");
			Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool77 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ClientList");
			Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool23 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Lists");
			Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool78 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AppointmentList");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool79 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ClientList");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool80 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SpecialistsList");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool81 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Alert");
			Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool82 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SpecialistsList");
			Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool83 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SetParameters");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool84 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CancelCut");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool24 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("EditerMenu");
			Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool85 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool86 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Cut");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool87 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Copy");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool88 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Paste");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool89 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool25 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("ListesMenu");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool90 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AppointmentList");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool91 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ClientList");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool92 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SpecialistsList");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool26 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("RechercherMenu");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool93 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SearchAppointment");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool94 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SearchClient");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool27 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("NextApp");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool28 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("AffichageMenu");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool95 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Alert");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool96 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AppToMove");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool97 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Today");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool29 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("ParametrerMenu");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool98 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SetSpecialists");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool99 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SetAppointmentType");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool100 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SetWeek");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool101 = new Infragistics.Win.UltraWinToolbars.ButtonTool("QuestionBuilder");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool102 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SetUsers");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool103 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SetParameters");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool30 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("AideMenu");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool104 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AppHelp");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool105 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AssistantInitialisation");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool106 = new Infragistics.Win.UltraWinToolbars.ButtonTool("About");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool107 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Jalterio");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool31 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("FichierMenu");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool108 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SetClient");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool109 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Quitter");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool110 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Quitter");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool111 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SetClient");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool112 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AssistantInitialisation");
			Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane1 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedBottom, new System.Guid("3c0c554e-db16-4439-8210-664b9a1f9a14"));
			Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane1 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("97837772-3f3c-4e4b-9288-b6269362d85b"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("3c0c554e-db16-4439-8210-664b9a1f9a14"), -1);
			Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane2 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("c37c458a-f75a-4391-b28c-aed12568f102"));
			Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane2 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("69b360ef-7c0e-4ce0-b026-fbdad24f88b7"), new System.Guid("c37c458a-f75a-4391-b28c-aed12568f102"), -1, new System.Guid("00000000-0000-0000-0000-000000000000"), -1);
			Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane3 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedBottom, new System.Guid("5f3711be-0d81-4b05-84d5-89234cbafb7f"));
			Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane3 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("4fede689-0781-49d7-abf1-631356ae326e"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("5f3711be-0d81-4b05-84d5-89234cbafb7f"), -1);
			Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane4 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("7554d601-6bf3-4691-9065-fc6c661df078"));
			Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane4 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("1ce785a9-684f-4cf0-89d4-6f6b6d2e775a"), new System.Guid("7554d601-6bf3-4691-9065-fc6c661df078"), -1, new System.Guid("00000000-0000-0000-0000-000000000000"), -1);
			this.panelComment = new System.Windows.Forms.Panel();
			this.labelComment = new System.Windows.Forms.Label();
			this.appointmentToMove = new Jalterio.Meltetec.Win.Utils.AppointmentToMove();
			this.panelAlertDown = new System.Windows.Forms.Panel();
			this.linkLabelAlert = new System.Windows.Forms.LinkLabel();
			this.doubleAlertControl = new Jalterio.Meltetec.DoubleAlertControl();
			this.ultraToolbarsManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
			this.panelTop = new Jalterio.Meltetec.Win.Utils.GradientPanel();
			this.panelTop_Fill_Panel = new System.Windows.Forms.Panel();
			this._panelTop_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._panelTop_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._panelTop_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._panelTop_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.imageListToolBar = new System.Windows.Forms.ImageList(this.components);
			this.panelCenter = new System.Windows.Forms.Panel();
			this.splitterCalendarDayAgenda = new System.Windows.Forms.Splitter();
			this.splitterSpecialistsCalendar = new System.Windows.Forms.Splitter();
			this.ultraDockManager = new Infragistics.Win.UltraWinDock.UltraDockManager(this.components);
			this._IndexFormUnpinnedTabAreaLeft = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
			this._IndexFormUnpinnedTabAreaRight = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
			this._IndexFormUnpinnedTabAreaTop = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
			this._IndexFormUnpinnedTabAreaBottom = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
			this._IndexFormAutoHideControl = new Infragistics.Win.UltraWinDock.AutoHideControl();
			this.panelEnTete = new System.Windows.Forms.Panel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.pictureBoxLeft = new System.Windows.Forms.PictureBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.dockableWindow5 = new Infragistics.Win.UltraWinDock.DockableWindow();
			this.dockableWindowAlert = new Infragistics.Win.UltraWinDock.DockableWindow();
			this.dockableWindow3 = new Infragistics.Win.UltraWinDock.DockableWindow();
			this.windowDockingArea1 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
			this.windowDockingArea2 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
			this.windowDockingArea3 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
			this.windowDockingArea4 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
			this.dockableWindow6 = new Infragistics.Win.UltraWinDock.DockableWindow();
			this.helpProvider = new System.Windows.Forms.HelpProvider();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.panelComment.SuspendLayout();
			this.panelAlertDown.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager)).BeginInit();
			this.panelTop.SuspendLayout();
			this.panelCenter.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraDockManager)).BeginInit();
			this.dockableWindow5.SuspendLayout();
			this.dockableWindowAlert.SuspendLayout();
			this.dockableWindow3.SuspendLayout();
			this.windowDockingArea1.SuspendLayout();
			this.windowDockingArea2.SuspendLayout();
			this.windowDockingArea3.SuspendLayout();
			this.windowDockingArea4.SuspendLayout();
			this.dockableWindow6.SuspendLayout();
			base.SuspendLayout();
			// 
			// panelComment
			// 
			this.panelComment.Controls.Add(this.labelComment);
			this.panelComment.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelComment.Location = new System.Drawing.Point(0, 19);
			this.panelComment.Name = "panelComment";
			this.panelComment.Size = new System.Drawing.Size(1020, 70);
			this.panelComment.TabIndex = 17;
			// 
			// labelComment
			// 
			this.labelComment.BackColor = System.Drawing.Color.White;
			this.labelComment.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelComment.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelComment.Location = new System.Drawing.Point(0, 0);
			this.labelComment.Name = "labelComment";
			this.labelComment.Size = new System.Drawing.Size(1020, 70);
			this.labelComment.TabIndex = 0;
			// 
			// appointmentToMove
			// 
			this.ultraToolbarsManager.SetContextMenuUltra(this.appointmentToMove, "AppointmentToMOveEditor");
			this.appointmentToMove.Location = new System.Drawing.Point(328, 128);
			this.appointmentToMove.Name = "appointmentToMove";
			this.appointmentToMove.Size = new System.Drawing.Size(496, 256);
			this.appointmentToMove.TabIndex = 7;
			// 
			// panelAlertDown
			// 
			this.panelAlertDown.Controls.Add(this.linkLabelAlert);
			this.panelAlertDown.Location = new System.Drawing.Point(0, 19);
			this.panelAlertDown.Name = "panelAlertDown";
			this.panelAlertDown.Size = new System.Drawing.Size(1020, 46);
			this.panelAlertDown.TabIndex = 2;
			// 
			// linkLabelAlert
			// 
			this.linkLabelAlert.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
			this.linkLabelAlert.Location = new System.Drawing.Point(40, 8);
			this.linkLabelAlert.Name = "linkLabelAlert";
			this.linkLabelAlert.Size = new System.Drawing.Size(200, 23);
			this.linkLabelAlert.TabIndex = 0;
			this.linkLabelAlert.TabStop = true;
			this.linkLabelAlert.Click += new System.EventHandler(this.linkLabelAlert_Click);
			// 
			// doubleAlertControl
			// 
			this.doubleAlertControl.Location = new System.Drawing.Point(0, 17);
			this.doubleAlertControl.Name = "doubleAlertControl";
			this.doubleAlertControl.Size = new System.Drawing.Size(286, 201);
			this.doubleAlertControl.TabIndex = 2;
			this.doubleAlertControl.FuturAlertsCountChange += new System.EventHandler(this.doubleAlertControl_FuturAlertsCountChange);
			this.doubleAlertControl.ActiveAlertsCountChange += new System.EventHandler(this.doubleAlertControl_ActiveAlertsCountChange);
			this.doubleAlertControl.ActiveNewAlerts += new System.EventHandler(this.doubleAlertControl_ActiveNewAlerts);
			this.doubleAlertControl.FuturNewAlerts += new System.EventHandler(this.doubleAlertControl_FuturNewAlerts);
			this.doubleAlertControl.Clicked += new System.EventHandler(this.doubleAlertControl_Clicked);
			this.doubleAlertControl.AlertDoubleClick += new System.EventHandler(this.doubleAlertControl_AlertDoubleClick);
			// 
			// ultraToolbarsManager
			// 
			this.ultraToolbarsManager.AlwaysShowFullMenus = true;
			this.ultraToolbarsManager.DockWithinContainer = this.panelTop;
			this.ultraToolbarsManager.ImageListLarge = this.imageListToolBar;
			this.ultraToolbarsManager.ImageSizeLarge = new System.Drawing.Size(41, 41);
			this.ultraToolbarsManager.ShowFullMenusDelay = 500;
			this.ultraToolbarsManager.ShowMenuShadows = Infragistics.Win.DefaultableBoolean.False;
			this.ultraToolbarsManager.ShowQuickCustomizeButton = false;
			this.ultraToolbarsManager.ShowShortcutsInToolTips = true;
			ultraToolbar7.DockedColumn = 0;
			ultraToolbar7.DockedRow = 1;
			ultraToolbar7.IsMainMenuBar = true;
			ultraToolbar7.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
			ultraToolbar7.Settings.BorderStyleDocked = Infragistics.Win.UIElementBorderStyle.None;
			ultraToolbar7.Settings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
			ultraToolbar7.Settings.GrabHandleStyle = Infragistics.Win.UltraWinToolbars.GrabHandleStyle.None;
			ultraToolbar7.Settings.PaddingLeft = 5;
			ultraToolbar7.Text = "mainToolBar";
			ultraToolbar7.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[]
			{
				popupMenuTool8,
				buttonTool26,
				buttonTool27,
				popupMenuTool14,
				popupMenuTool13,
				buttonTool28,
				buttonTool29,
				buttonTool30,
				buttonTool31,
				buttonTool32,
				buttonTool33,
				popupMenuTool12,
				popupMenuTool15
			});
			ultraToolbar2.DockedColumn = 0;
			ultraToolbar2.DockedRow = 0;
			ultraToolbar2.Text = "Appointment";
			ultraToolbar2.Visible = false;
			ultraToolbar3.DockedColumn = 0;
			ultraToolbar3.DockedRow = 0;
			ultraToolbar3.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
			appearance1.BackColor = System.Drawing.Color.FromArgb(140, 65, 16);
			appearance1.ForeColor = System.Drawing.Color.White;
			ultraToolbar3.Settings.Appearance = appearance1;
			ultraToolbar3.Settings.BorderStyleDocked = Infragistics.Win.UIElementBorderStyle.None;
			ultraToolbar3.Settings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
			ultraToolbar3.Settings.GrabHandleStyle = Infragistics.Win.UltraWinToolbars.GrabHandleStyle.None;
			ultraToolbar3.Text = "menuToolBar";
			ultraToolbar3.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[]
			{
				popupMenuTool1,
				popupMenuTool2,
				popupMenuTool3,
				popupMenuTool4,
				popupMenuTool5,
				popupMenuTool6,
				popupMenuTool7
			});
			this.ultraToolbarsManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[]
			{
				ultraToolbar7,
				ultraToolbar2,
				ultraToolbar3
			});
			this.ultraToolbarsManager.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
			this.ultraToolbarsManager.ToolbarSettings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
			this.ultraToolbarsManager.ToolbarSettings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
			this.ultraToolbarsManager.ToolbarSettings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
			this.ultraToolbarsManager.ToolbarSettings.AllowDockTop = Infragistics.Win.DefaultableBoolean.False;
			this.ultraToolbarsManager.ToolbarSettings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
			this.ultraToolbarsManager.ToolbarSettings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
			appearance2.BackColor = System.Drawing.Color.White;
			appearance2.BackColor2 = System.Drawing.Color.FromArgb(176, 157, 119);
			appearance2.BackGradientAlignment = Infragistics.Win.GradientAlignment.Form;
			appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			this.ultraToolbarsManager.ToolbarSettings.Appearance = appearance2;
			this.ultraToolbarsManager.ToolbarSettings.ToolDisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
			this.ultraToolbarsManager.ToolbarSettings.ToolSpacing = 8;
			popupMenuTool9.DropDownArrowStyle = Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.None;
			appearance3.Image = 6;
			popupMenuTool9.SharedProps.AppearancesLarge.Appearance = appearance3;
			popupMenuTool9.SharedProps.Caption = "Rechercher la prochaine plage horaire";
			popupMenuTool9.SharedProps.Category = "Appointment";
			popupMenuTool9.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[]
			{
				buttonTool1
			});
			popupMenuTool10.DropDownArrowStyle = Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.None;
			appearance4.Image = 9;
			popupMenuTool10.SharedProps.AppearancesLarge.Appearance = appearance4;
			popupMenuTool10.SharedProps.Caption = "Rechercher";
			popupMenuTool10.SharedProps.Category = "Appointment";
			popupMenuTool10.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[]
			{
				buttonTool2,
				buttonTool3
			});
			popupMenuTool11.DropDownArrowStyle = Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.None;
			appearance5.Image = 10;
			popupMenuTool11.SharedProps.AppearancesLarge.Appearance = appearance5;
			popupMenuTool11.SharedProps.Caption = "Paramétrer";
			popupMenuTool11.SharedProps.Category = "Appointment";
			buttonTool7.InstanceProps.IsFirstInGroup = true;
			buttonTool9.InstanceProps.IsFirstInGroup = true;
			popupMenuTool11.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[]
			{
				buttonTool4,
				buttonTool5,
				buttonTool6,
				buttonTool7,
				buttonTool8,
				buttonTool9
			});
			popupMenuTool18.DropDownArrowStyle = Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.None;
			appearance6.Image = 5;
			popupMenuTool18.SharedProps.AppearancesLarge.Appearance = appearance6;
			popupMenuTool18.SharedProps.Caption = "Aide";
			popupMenuTool18.SharedProps.Category = "Appointment";
			buttonTool46.InstanceProps.IsFirstInGroup = true;
			buttonTool47.InstanceProps.IsFirstInGroup = true;
			popupMenuTool18.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[]
			{
				buttonTool45,
				buttonTool46,
				buttonTool47
			});
			appearance7.Image = 0;
			buttonTool48.SharedProps.AppearancesLarge.Appearance = appearance7;
			buttonTool48.SharedProps.Caption = "Rendez-vous à déplacer...";
			buttonTool48.SharedProps.Category = "Appointment";
			buttonTool48.SharedProps.Shortcut = System.Windows.Forms.Shortcut.F7;
			appearance8.Image = 12;
			buttonTool51.SharedProps.AppearancesLarge.Appearance = appearance8;
			buttonTool51.SharedProps.Caption = "Liste des rendez-vous du jour";
			buttonTool51.SharedProps.Category = "Appointment";
			appearance9.Image = 11;
			buttonTool49.SharedProps.AppearancesLarge.Appearance = appearance9;
			buttonTool49.SharedProps.Caption = "Aller à la journée d'aujourd'hui";
			buttonTool49.SharedProps.Category = "Appointment";
			buttonTool49.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlT;
			appearance10.Image = 2;
			buttonTool50.SharedProps.AppearancesLarge.Appearance = appearance10;
			buttonTool50.SharedProps.Caption = "Couper";
			buttonTool50.SharedProps.Category = "Appointment";
			buttonTool50.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
			appearance11.Image = 1;
			buttonTool52.SharedProps.AppearancesLarge.Appearance = appearance11;
			buttonTool52.SharedProps.Caption = "Copier";
			buttonTool52.SharedProps.Category = "Appointment";
			buttonTool52.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
			appearance12.Image = 7;
			buttonTool53.SharedProps.AppearancesLarge.Appearance = appearance12;
			buttonTool53.SharedProps.Caption = "Coller";
			buttonTool53.SharedProps.Category = "Appointment";
			buttonTool53.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
			appearance13.Image = 3;
			buttonTool54.SharedProps.AppearancesLarge.Appearance = appearance13;
			buttonTool54.SharedProps.Caption = "Effacer";
			buttonTool54.SharedProps.Category = "Appointment";
			buttonTool54.SharedProps.Shortcut = System.Windows.Forms.Shortcut.Del;
			appearance14.Image = 4;
			buttonTool55.SharedProps.AppearancesLarge.Appearance = appearance14;
			buttonTool55.SharedProps.Caption = "Éditer";
			buttonTool55.SharedProps.Category = "Appointment";
			buttonTool55.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlE;
			appearance15.Image = 8;
			buttonTool56.SharedProps.AppearancesLarge.Appearance = appearance15;
			appearance18.Image = resources.GetObject("appearance16.Image");
			buttonTool56.SharedProps.AppearancesSmall.Appearance = appearance18;
			buttonTool56.SharedProps.Caption = "Site Web EvleZo Informatique...";
			buttonTool56.SharedProps.Category = "Appointment";
			buttonTool57.SharedProps.Caption = "Rendez-vous...";
			buttonTool57.SharedProps.Category = "Appointment";
			buttonTool57.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyInMenus;
			buttonTool57.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftR;
			buttonTool58.SharedProps.Caption = "Client...";
			buttonTool58.SharedProps.Category = "Appointment";
			buttonTool58.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyInMenus;
			buttonTool58.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftC;
			appearance16.Image = resources.GetObject("appearance17.Image");
			buttonTool59.SharedProps.AppearancesSmall.Appearance = appearance16;
			buttonTool59.SharedProps.Caption = "Aide...";
			buttonTool59.SharedProps.Category = "Appointment";
			buttonTool59.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyInMenus;
			buttonTool59.SharedProps.Shortcut = System.Windows.Forms.Shortcut.F1;
			buttonTool60.SharedProps.Caption = "À propos...";
			buttonTool60.SharedProps.Category = "Appointment";
			buttonTool60.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
			buttonTool61.SharedProps.Caption = "Disponibilités...";
			buttonTool61.SharedProps.Category = "Appointment";
			buttonTool61.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
			buttonTool61.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlD;
			buttonTool62.SharedProps.Caption = "Spécialistes...";
			buttonTool62.SharedProps.Category = "Appointment";
			buttonTool62.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
			buttonTool62.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlI;
			buttonTool63.SharedProps.Caption = "Type de rendez-vous...";
			buttonTool63.SharedProps.Category = "Appointment";
			buttonTool63.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
			buttonTool63.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlY;
			buttonTool64.SharedProps.Caption = "Profil des clients...";
			buttonTool64.SharedProps.Category = "Appointment";
			buttonTool64.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlP;
			buttonTool65.SharedProps.Caption = "Sécurité du système...";
			buttonTool65.SharedProps.Category = "Appointment";
			buttonTool65.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlU;
			buttonTool66.SharedProps.Caption = "Suivant";
			buttonTool66.SharedProps.Category = "Appointment";
			buttonTool66.SharedProps.Enabled = false;
			buttonTool66.SharedProps.Shortcut = System.Windows.Forms.Shortcut.F3;
			popupMenuTool19.SharedProps.Caption = "Editor";
			popupMenuTool19.SharedProps.Category = "Appointment";
			popupMenuTool19.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[]
			{
				buttonTool67,
				buttonTool68,
				buttonTool69,
				buttonTool70,
				buttonTool71
			});
			popupMenuTool20.SharedProps.Caption = "AppointmentToMOveEditor";
			popupMenuTool20.SharedProps.Category = "Appointment";
			popupMenuTool20.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[]
			{
				buttonTool72,
				buttonTool73,
				buttonTool74
			});
			popupMenuTool21.SharedProps.Caption = "CalendarContext";
			popupMenuTool21.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[]
			{
				buttonTool75,
				popupMenuTool22
			});
			appearance17.Image = resources.GetObject("appearance18.Image");
			buttonTool76.SharedProps.AppearancesSmall.Appearance = appearance17;
			buttonTool76.SharedProps.Caption = "Rendez-vous...";
			buttonTool76.SharedProps.Category = "Appointment";
			appearance19.Image = resources.GetObject("appearance19.Image");
			buttonTool77.SharedProps.AppearancesSmall.Appearance = appearance19;
			buttonTool77.SharedProps.Caption = "Clients...";
			buttonTool77.SharedProps.Category = "Appointment";
			appearance20.Image = 12;
			popupMenuTool23.SharedProps.AppearancesLarge.Appearance = appearance20;
			popupMenuTool23.SharedProps.Caption = "Listes";
			popupMenuTool23.SharedProps.Category = "Appointment";
			popupMenuTool23.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[]
			{
				buttonTool78,
				buttonTool79,
				buttonTool80
			});
			appearance21.Image = 13;
			buttonTool81.SharedProps.AppearancesLarge.Appearance = appearance21;
			buttonTool81.SharedProps.Caption = "Voir les rappels...";
			buttonTool81.SharedProps.Category = "Appointment";
			buttonTool81.SharedProps.Shortcut = System.Windows.Forms.Shortcut.F6;
			appearance22.Image = resources.GetObject("appearance22.Image");
			buttonTool82.SharedProps.AppearancesSmall.Appearance = appearance22;
			buttonTool82.SharedProps.Caption = "Spécialistes...";
			buttonTool82.SharedProps.Category = "Appointment";
			buttonTool83.SharedProps.Caption = "Options...";
			buttonTool83.SharedProps.Category = "Appointment";
			buttonTool83.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
			buttonTool84.SharedProps.Caption = "Annuler couper";
			buttonTool84.SharedProps.Category = "Appointment";
			buttonTool84.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftX;
			appearance23.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			popupMenuTool24.InstanceProps.AppearancesSmall.HotTrackAppearanceOnMenu = appearance23;
			popupMenuTool24.SharedProps.Caption = "&Édition";
			popupMenuTool24.SharedProps.Category = "Appointment";
			popupMenuTool24.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
			buttonTool86.InstanceProps.IsFirstInGroup = true;
			buttonTool89.InstanceProps.IsFirstInGroup = true;
			popupMenuTool24.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[]
			{
				buttonTool85,
				buttonTool86,
				buttonTool87,
				buttonTool88,
				buttonTool89
			});
			popupMenuTool25.SharedProps.Caption = "&Liste";
			popupMenuTool25.SharedProps.Category = "Appointment";
			popupMenuTool25.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
			popupMenuTool25.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[]
			{
				buttonTool90,
				buttonTool91,
				buttonTool92
			});
			popupMenuTool26.SharedProps.Caption = "&Recherche";
			popupMenuTool26.SharedProps.Category = "Appointment";
			popupMenuTool26.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
			popupMenuTool27.InstanceProps.IsFirstInGroup = true;
			popupMenuTool26.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[]
			{
				buttonTool93,
				buttonTool94,
				popupMenuTool27
			});
			popupMenuTool28.SharedProps.Caption = "&Affichage";
			popupMenuTool28.SharedProps.Category = "Appointment";
			popupMenuTool28.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
			buttonTool97.InstanceProps.IsFirstInGroup = true;
			popupMenuTool28.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[]
			{
				buttonTool95,
				buttonTool96,
				buttonTool97
			});
			popupMenuTool29.SharedProps.Caption = "&Paramètre";
			popupMenuTool29.SharedProps.Category = "Appointment";
			popupMenuTool29.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
			buttonTool101.InstanceProps.IsFirstInGroup = true;
			buttonTool103.InstanceProps.IsFirstInGroup = true;
			popupMenuTool29.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[]
			{
				buttonTool98,
				buttonTool99,
				buttonTool100,
				buttonTool101,
				buttonTool102,
				buttonTool103
			});
			popupMenuTool30.SharedProps.Caption = "Aid&e";
			popupMenuTool30.SharedProps.Category = "Appointment";
			popupMenuTool30.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
			buttonTool106.InstanceProps.IsFirstInGroup = true;
			buttonTool107.InstanceProps.IsFirstInGroup = true;
			popupMenuTool30.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[]
			{
				buttonTool104,
				buttonTool105,
				buttonTool106,
				buttonTool107
			});
			popupMenuTool31.SharedProps.Caption = "&Fichier";
			popupMenuTool31.SharedProps.Category = "Appointment";
			popupMenuTool31.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
			buttonTool109.InstanceProps.IsFirstInGroup = true;
			popupMenuTool31.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[]
			{
				buttonTool108,
				buttonTool109
			});
			buttonTool110.SharedProps.Caption = "Quitter";
			buttonTool110.SharedProps.Category = "Appointment";
			buttonTool111.SharedProps.Caption = "Nouveau client...";
			buttonTool111.SharedProps.Category = "Appointment";
			buttonTool111.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlN;
			appearance24.Image = resources.GetObject("appearance24.Image");
			buttonTool112.SharedProps.AppearancesSmall.Appearance = appearance24;
			buttonTool112.SharedProps.Caption = "Assistant d'initialisation...";
			buttonTool112.SharedProps.Category = "Appointment";
			this.ultraToolbarsManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[]
			{
				popupMenuTool9,
				popupMenuTool10,
				popupMenuTool11,
				popupMenuTool18,
				buttonTool48,
				buttonTool51,
				buttonTool49,
				buttonTool50,
				buttonTool52,
				buttonTool53,
				buttonTool54,
				buttonTool55,
				buttonTool56,
				buttonTool57,
				buttonTool58,
				buttonTool59,
				buttonTool60,
				buttonTool61,
				buttonTool62,
				buttonTool63,
				buttonTool64,
				buttonTool65,
				buttonTool66,
				popupMenuTool19,
				popupMenuTool20,
				popupMenuTool21,
				buttonTool76,
				buttonTool77,
				popupMenuTool23,
				buttonTool81,
				buttonTool82,
				buttonTool83,
				buttonTool84,
				popupMenuTool24,
				popupMenuTool25,
				popupMenuTool26,
				popupMenuTool28,
				popupMenuTool29,
				popupMenuTool30,
				popupMenuTool31,
				buttonTool110,
				buttonTool111,
				buttonTool112
			});
			this.ultraToolbarsManager.UseLargeImagesOnToolbar = true;
			this.ultraToolbarsManager.BeforeToolbarListDropdown += new Infragistics.Win.UltraWinToolbars.BeforeToolbarListDropdownEventHandler(this.ultraToolbarsManager1_BeforeToolbarListDropdown);
			this.ultraToolbarsManager.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManager1_ToolClick);
			// 
			// panelTop
			// 
			this.panelTop.BackColor = System.Drawing.Color.FromArgb(209, 197, 173);
			this.panelTop.BackColor2 = System.Drawing.Color.Empty;
			this.panelTop.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ultraToolbarsManager.SetContextMenuUltra(this.panelTop, "Search");
			this.panelTop.Controls.Add(this.panelTop_Fill_Panel);
			this.panelTop.Controls.Add(this._panelTop_Toolbars_Dock_Area_Left);
			this.panelTop.Controls.Add(this._panelTop_Toolbars_Dock_Area_Right);
			this.panelTop.Controls.Add(this._panelTop_Toolbars_Dock_Area_Top);
			this.panelTop.Controls.Add(this._panelTop_Toolbars_Dock_Area_Bottom);
			this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelTop.Location = new System.Drawing.Point(2, 60);
			this.panelTop.Name = "panelTop";
			this.panelTop.Size = new System.Drawing.Size(1020, 72);
			this.panelTop.TabIndex = 10;
			// 
			// panelTop_Fill_Panel
			// 
			this.panelTop_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
			this.panelTop_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelTop_Fill_Panel.Location = new System.Drawing.Point(0, 71);
			this.panelTop_Fill_Panel.Name = "panelTop_Fill_Panel";
			this.panelTop_Fill_Panel.Size = new System.Drawing.Size(1018, 0);
			this.panelTop_Fill_Panel.TabIndex = 0;
			// 
			// _panelTop_Toolbars_Dock_Area_Left
			// 
			this._panelTop_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(209, 197, 173);
			this._panelTop_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
			this._panelTop_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
			this._panelTop_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 71);
			this._panelTop_Toolbars_Dock_Area_Left.Name = "_panelTop_Toolbars_Dock_Area_Left";
			this._panelTop_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager;
			// 
			// _panelTop_Toolbars_Dock_Area_Right
			// 
			this._panelTop_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(209, 197, 173);
			this._panelTop_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
			this._panelTop_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
			this._panelTop_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(1018, 71);
			this._panelTop_Toolbars_Dock_Area_Right.Name = "_panelTop_Toolbars_Dock_Area_Right";
			this._panelTop_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager;
			// 
			// _panelTop_Toolbars_Dock_Area_Top
			// 
			this._panelTop_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(209, 197, 173);
			this._panelTop_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
			this._panelTop_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
			this._panelTop_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
			this._panelTop_Toolbars_Dock_Area_Top.Name = "_panelTop_Toolbars_Dock_Area_Top";
			this._panelTop_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(1018, 71);
			this._panelTop_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager;
			// 
			// _panelTop_Toolbars_Dock_Area_Bottom
			// 
			this._panelTop_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(209, 197, 173);
			this._panelTop_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
			this._panelTop_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
			this._panelTop_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 70);
			this._panelTop_Toolbars_Dock_Area_Bottom.Name = "_panelTop_Toolbars_Dock_Area_Bottom";
			this._panelTop_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(1018, 0);
			this._panelTop_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager;
			// 
			// imageListToolBar
			// 
			this.imageListToolBar.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageListToolBar.ImageSize = new System.Drawing.Size(41, 41);
			this.imageListToolBar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListToolBar.ImageStream")));
			this.imageListToolBar.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// panelCenter
			// 
			this.panelCenter.BackColor = System.Drawing.Color.FromArgb(212, 208, 200);
			this.panelCenter.Controls.Add(this.splitterCalendarDayAgenda);
			this.panelCenter.Controls.Add(this.splitterSpecialistsCalendar);
			this.panelCenter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelCenter.Location = new System.Drawing.Point(2, 134);
			this.panelCenter.Name = "panelCenter";
			this.panelCenter.Size = new System.Drawing.Size(1020, 252);
			this.panelCenter.TabIndex = 4;
			// 
			// splitterCalendarDayAgenda
			// 
			this.splitterCalendarDayAgenda.BackColor = System.Drawing.Color.FromArgb(212, 208, 200);
			this.splitterCalendarDayAgenda.Dock = System.Windows.Forms.DockStyle.Right;
			this.splitterCalendarDayAgenda.Location = new System.Drawing.Point(1017, 0);
			this.splitterCalendarDayAgenda.MinExtra = 175;
			this.splitterCalendarDayAgenda.MinSize = 280;
			this.splitterCalendarDayAgenda.Name = "splitterCalendarDayAgenda";
			this.splitterCalendarDayAgenda.Size = new System.Drawing.Size(3, 252);
			this.splitterCalendarDayAgenda.TabIndex = 0;
			this.splitterCalendarDayAgenda.TabStop = false;
			// 
			// splitterSpecialistsCalendar
			// 
			this.splitterSpecialistsCalendar.BackColor = System.Drawing.Color.FromArgb(212, 208, 200);
			this.splitterSpecialistsCalendar.Location = new System.Drawing.Point(0, 0);
			this.splitterSpecialistsCalendar.MinExtra = 175;
			this.splitterSpecialistsCalendar.MinSize = 100;
			this.splitterSpecialistsCalendar.Name = "splitterSpecialistsCalendar";
			this.splitterSpecialistsCalendar.Size = new System.Drawing.Size(3, 252);
			this.splitterSpecialistsCalendar.TabIndex = 1;
			this.splitterSpecialistsCalendar.TabStop = false;
			// 
			// ultraDockManager
			// 
			this.ultraDockManager.DefaultPaneSettings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.True;
			this.ultraDockManager.DefaultPaneSettings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
			this.ultraDockManager.DefaultPaneSettings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
			this.ultraDockManager.DefaultPaneSettings.AllowDockTop = Infragistics.Win.DefaultableBoolean.False;
			appearance25.ForeColor = System.Drawing.Color.White;
			this.ultraDockManager.DefaultPaneSettings.PaneAppearance = appearance25;
			dockableControlPane1.Control = this.panelComment;
			dockableControlPane1.MaximumSize = new System.Drawing.Size(0, 100);
			dockableControlPane1.OriginalControlBounds = new System.Drawing.Rectangle(2, 601, 940, 100);
			dockableControlPane1.Settings.AllowClose = Infragistics.Win.DefaultableBoolean.False;
			dockableControlPane1.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
			dockableControlPane1.Settings.DoubleClickAction = Infragistics.Win.UltraWinDock.PaneDoubleClickAction.None;
			dockableControlPane1.Size = new System.Drawing.Size(100, 100);
			dockableControlPane1.Text = "Commentaires";
			dockAreaPane1.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[]
			{
				dockableControlPane1
			});
			dockAreaPane1.Settings.AllowClose = Infragistics.Win.DefaultableBoolean.False;
			dockAreaPane1.Settings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
			dockAreaPane1.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
			dockAreaPane1.Settings.DoubleClickAction = Infragistics.Win.UltraWinDock.PaneDoubleClickAction.None;
			dockAreaPane1.Size = new System.Drawing.Size(1020, 89);
			dockAreaPane2.FloatingLocation = new System.Drawing.Point(91, 387);
			dockableControlPane2.Closed = true;
			dockableControlPane2.Control = this.appointmentToMove;
			dockableControlPane2.MaximumSize = new System.Drawing.Size(900, 0);
			dockableControlPane2.MinimumSize = new System.Drawing.Size(600, 0);
			dockableControlPane2.OriginalControlBounds = new System.Drawing.Rectangle(328, 128, 496, 256);
			dockableControlPane2.Settings.AllowClose = Infragistics.Win.DefaultableBoolean.True;
			dockableControlPane2.Settings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.True;
			dockableControlPane2.Settings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
			dockableControlPane2.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.True;
			dockableControlPane2.Settings.DoubleClickAction = Infragistics.Win.UltraWinDock.PaneDoubleClickAction.None;
			dockableControlPane2.Size = new System.Drawing.Size(849, 212);
			dockableControlPane2.Text = "Rendez-vous à déplacer";
			dockAreaPane2.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[]
			{
				dockableControlPane2
			});
			dockAreaPane2.Settings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
			dockAreaPane2.Settings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
			dockAreaPane2.Settings.DoubleClickAction = Infragistics.Win.UltraWinDock.PaneDoubleClickAction.None;
			dockAreaPane2.Size = new System.Drawing.Size(849, 212);
			dockableControlPane3.Control = this.panelAlertDown;
			dockableControlPane3.OriginalControlBounds = new System.Drawing.Rectangle(280, 352, 488, 48);
			dockableControlPane3.Settings.AllowClose = Infragistics.Win.DefaultableBoolean.False;
			dockableControlPane3.Settings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
			dockableControlPane3.Settings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
			dockableControlPane3.Settings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
			dockableControlPane3.Settings.AllowDockTop = Infragistics.Win.DefaultableBoolean.False;
			dockableControlPane3.Settings.AllowDragging = Infragistics.Win.DefaultableBoolean.False;
			dockableControlPane3.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
			dockableControlPane3.Settings.AllowMaximize = Infragistics.Win.DefaultableBoolean.False;
			dockableControlPane3.Settings.AllowMinimize = Infragistics.Win.DefaultableBoolean.False;
			dockableControlPane3.Settings.AllowPin = Infragistics.Win.DefaultableBoolean.False;
			dockableControlPane3.Settings.AllowResize = Infragistics.Win.DefaultableBoolean.False;
			dockableControlPane3.Settings.DoubleClickAction = Infragistics.Win.UltraWinDock.PaneDoubleClickAction.None;
			dockableControlPane3.Size = new System.Drawing.Size(100, 100);
			dockableControlPane3.Text = "Rappels";
			dockAreaPane3.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[]
			{
				dockableControlPane3
			});
			dockAreaPane3.Size = new System.Drawing.Size(1020, 65);
			dockAreaPane4.FloatingLocation = new System.Drawing.Point(383, 308);
			dockableControlPane4.Control = this.doubleAlertControl;
			dockableControlPane4.OriginalControlBounds = new System.Drawing.Rectangle(384, 160, 304, 200);
			dockableControlPane4.Settings.AllowClose = Infragistics.Win.DefaultableBoolean.True;
			dockableControlPane4.Settings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
			dockableControlPane4.Settings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
			dockableControlPane4.Settings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
			dockableControlPane4.Settings.AllowDockTop = Infragistics.Win.DefaultableBoolean.False;
			dockableControlPane4.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
			dockableControlPane4.Settings.DoubleClickAction = Infragistics.Win.UltraWinDock.PaneDoubleClickAction.None;
			dockableControlPane4.Size = new System.Drawing.Size(100, 100);
			dockableControlPane4.Text = "Rappels";
			dockAreaPane4.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[]
			{
				dockableControlPane4
			});
			dockAreaPane4.Size = new System.Drawing.Size(286, 218);
			this.ultraDockManager.DockAreas.AddRange(new Infragistics.Win.UltraWinDock.DockAreaPane[]
			{
				dockAreaPane1,
				dockAreaPane2,
				dockAreaPane3,
				dockAreaPane4
			});
			this.ultraDockManager.HostControl = this;
			this.ultraDockManager.SplitterBarWidth = 3;
			this.ultraDockManager.AfterPaneButtonClick += new Infragistics.Win.UltraWinDock.PaneButtonEventHandler(this.ultraDockManager_AfterPaneButtonClick);
			// 
			// _IndexFormUnpinnedTabAreaLeft
			// 
			this._IndexFormUnpinnedTabAreaLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this._IndexFormUnpinnedTabAreaLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._IndexFormUnpinnedTabAreaLeft.Location = new System.Drawing.Point(2, 1);
			this._IndexFormUnpinnedTabAreaLeft.Name = "_IndexFormUnpinnedTabAreaLeft";
			this._IndexFormUnpinnedTabAreaLeft.Owner = this.ultraDockManager;
			this._IndexFormUnpinnedTabAreaLeft.Size = new System.Drawing.Size(0, 545);
			this._IndexFormUnpinnedTabAreaLeft.TabIndex = 12;
			// 
			// _IndexFormUnpinnedTabAreaRight
			// 
			this._IndexFormUnpinnedTabAreaRight.Dock = System.Windows.Forms.DockStyle.Right;
			this._IndexFormUnpinnedTabAreaRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._IndexFormUnpinnedTabAreaRight.Location = new System.Drawing.Point(1022, 1);
			this._IndexFormUnpinnedTabAreaRight.Name = "_IndexFormUnpinnedTabAreaRight";
			this._IndexFormUnpinnedTabAreaRight.Owner = this.ultraDockManager;
			this._IndexFormUnpinnedTabAreaRight.Size = new System.Drawing.Size(0, 545);
			this._IndexFormUnpinnedTabAreaRight.TabIndex = 13;
			// 
			// _IndexFormUnpinnedTabAreaTop
			// 
			this._IndexFormUnpinnedTabAreaTop.Dock = System.Windows.Forms.DockStyle.Top;
			this._IndexFormUnpinnedTabAreaTop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._IndexFormUnpinnedTabAreaTop.Location = new System.Drawing.Point(2, 1);
			this._IndexFormUnpinnedTabAreaTop.Name = "_IndexFormUnpinnedTabAreaTop";
			this._IndexFormUnpinnedTabAreaTop.Owner = this.ultraDockManager;
			this._IndexFormUnpinnedTabAreaTop.Size = new System.Drawing.Size(1020, 0);
			this._IndexFormUnpinnedTabAreaTop.TabIndex = 14;
			// 
			// _IndexFormUnpinnedTabAreaBottom
			// 
			this._IndexFormUnpinnedTabAreaBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this._IndexFormUnpinnedTabAreaBottom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._IndexFormUnpinnedTabAreaBottom.Location = new System.Drawing.Point(2, 546);
			this._IndexFormUnpinnedTabAreaBottom.Name = "_IndexFormUnpinnedTabAreaBottom";
			this._IndexFormUnpinnedTabAreaBottom.Owner = this.ultraDockManager;
			this._IndexFormUnpinnedTabAreaBottom.Size = new System.Drawing.Size(1020, 0);
			this._IndexFormUnpinnedTabAreaBottom.TabIndex = 15;
			// 
			// _IndexFormAutoHideControl
			// 
			this._IndexFormAutoHideControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._IndexFormAutoHideControl.Location = new System.Drawing.Point(0, 0);
			this._IndexFormAutoHideControl.Name = "_IndexFormAutoHideControl";
			this._IndexFormAutoHideControl.Owner = this.ultraDockManager;
			this._IndexFormAutoHideControl.TabIndex = 16;
			// 
			// panelEnTete
			// 
			this.panelEnTete.BackColor = System.Drawing.Color.Transparent;
			this.panelEnTete.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelEnTete.Location = new System.Drawing.Point(2, 1);
			this.panelEnTete.Name = "panelEnTete";
			this.panelEnTete.Size = new System.Drawing.Size(1020, 59);
			this.panelEnTete.TabIndex = 17;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// pictureBoxLeft
			// 
			this.pictureBoxLeft.Location = new System.Drawing.Point(0, 0);
			this.pictureBoxLeft.Name = "pictureBoxLeft";
			this.pictureBoxLeft.TabIndex = 0;
			this.pictureBoxLeft.TabStop = false;
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.Transparent;
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(2, 132);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(1020, 2);
			this.panel2.TabIndex = 0;
			// 
			// dockableWindow5
			// 
			this.dockableWindow5.Controls.Add(this.doubleAlertControl);
			this.dockableWindow5.Location = new System.Drawing.Point(0, 0);
			this.dockableWindow5.Name = "dockableWindow5";
			this.dockableWindow5.Owner = this.ultraDockManager;
			this.dockableWindow5.Size = new System.Drawing.Size(286, 218);
			this.dockableWindow5.TabIndex = 0;
			// 
			// dockableWindowAlert
			// 
			this.dockableWindowAlert.Controls.Add(this.panelAlertDown);
			this.dockableWindowAlert.Location = new System.Drawing.Point(0, 3);
			this.dockableWindowAlert.Name = "dockableWindowAlert";
			this.dockableWindowAlert.Owner = this.ultraDockManager;
			this.dockableWindowAlert.Size = new System.Drawing.Size(1020, 65);
			this.dockableWindowAlert.TabIndex = 0;
			// 
			// dockableWindow3
			// 
			this.dockableWindow3.Controls.Add(this.appointmentToMove);
			this.dockableWindow3.Location = new System.Drawing.Point(0, 3);
			this.dockableWindow3.Name = "dockableWindow3";
			this.dockableWindow3.Owner = this.ultraDockManager;
			this.dockableWindow3.Size = new System.Drawing.Size(940, 146);
			this.dockableWindow3.TabIndex = 0;
			// 
			// windowDockingArea1
			// 
			this.windowDockingArea1.Controls.Add(this.dockableWindow5);
			this.windowDockingArea1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.windowDockingArea1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.windowDockingArea1.Location = new System.Drawing.Point(4, 4);
			this.windowDockingArea1.Name = "windowDockingArea1";
			this.windowDockingArea1.Owner = this.ultraDockManager;
			this.windowDockingArea1.Size = new System.Drawing.Size(286, 218);
			this.windowDockingArea1.TabIndex = 18;
			// 
			// windowDockingArea2
			// 
			this.windowDockingArea2.Controls.Add(this.dockableWindowAlert);
			this.windowDockingArea2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.windowDockingArea2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.windowDockingArea2.Location = new System.Drawing.Point(2, 386);
			this.windowDockingArea2.Name = "windowDockingArea2";
			this.windowDockingArea2.Owner = this.ultraDockManager;
			this.windowDockingArea2.Size = new System.Drawing.Size(1020, 68);
			this.windowDockingArea2.TabIndex = 0;
			// 
			// windowDockingArea3
			// 
			this.windowDockingArea3.Controls.Add(this.dockableWindow3);
			this.windowDockingArea3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.windowDockingArea3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.windowDockingArea3.Location = new System.Drawing.Point(2, 502);
			this.windowDockingArea3.Name = "windowDockingArea3";
			this.windowDockingArea3.Owner = this.ultraDockManager;
			this.windowDockingArea3.Size = new System.Drawing.Size(849, 212);
			this.windowDockingArea3.TabIndex = 19;
			// 
			// windowDockingArea4
			// 
			this.windowDockingArea4.Controls.Add(this.dockableWindow6);
			this.windowDockingArea4.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.windowDockingArea4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.windowDockingArea4.Location = new System.Drawing.Point(2, 454);
			this.windowDockingArea4.Name = "windowDockingArea4";
			this.windowDockingArea4.Owner = this.ultraDockManager;
			this.windowDockingArea4.Size = new System.Drawing.Size(1020, 92);
			this.windowDockingArea4.TabIndex = 0;
			// 
			// dockableWindow6
			// 
			this.dockableWindow6.Controls.Add(this.panelComment);
			this.dockableWindow6.Location = new System.Drawing.Point(0, 3);
			this.dockableWindow6.Name = "dockableWindow6";
			this.dockableWindow6.Owner = this.ultraDockManager;
			this.dockableWindow6.Size = new System.Drawing.Size(1020, 89);
			this.dockableWindow6.TabIndex = 0;
			// 
			// helpProvider
			// 
			this.helpProvider.HelpNamespace = "Help/Meltetec.chm";
			// 
			// IndexForm
			// 
			base.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.FromArgb(212, 208, 200);
			base.ClientSize = new System.Drawing.Size(1024, 547);
			base.Controls.Add(this._IndexFormAutoHideControl);
			base.Controls.Add(this.panelCenter);
			base.Controls.Add(this.panel2);
			base.Controls.Add(this.panelTop);
			base.Controls.Add(this.panelEnTete);
			base.Controls.Add(this.windowDockingArea2);
			base.Controls.Add(this.windowDockingArea4);
			base.Controls.Add(this._IndexFormUnpinnedTabAreaTop);
			base.Controls.Add(this._IndexFormUnpinnedTabAreaBottom);
			base.Controls.Add(this._IndexFormUnpinnedTabAreaLeft);
			base.Controls.Add(this._IndexFormUnpinnedTabAreaRight);
			base.DockPadding.Bottom = 1;
			base.DockPadding.Left = 2;
			base.DockPadding.Right = 2;
			base.DockPadding.Top = 1;
			this.helpProvider.SetHelpString(this, "");
			base.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			base.MinimumSize = new System.Drawing.Size(733, 574);
			base.Name = "IndexForm";
			this.helpProvider.SetShowHelp(this, true);
			this.Text = "Meltetec - Système de prise de rendez-vous et de gestion des horaires";
			base.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.panelComment.ResumeLayout(false);
			this.panelAlertDown.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager)).EndInit();
			this.panelTop.ResumeLayout(false);
			this.panelCenter.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraDockManager)).EndInit();
			this.dockableWindow5.ResumeLayout(false);
			this.dockableWindowAlert.ResumeLayout(false);
			this.dockableWindow3.ResumeLayout(false);
			this.windowDockingArea1.ResumeLayout(false);
			this.windowDockingArea2.ResumeLayout(false);
			this.windowDockingArea3.ResumeLayout(false);
			this.windowDockingArea4.ResumeLayout(false);
			this.dockableWindow6.ResumeLayout(false);
			base.ResumeLayout(false);
		}
	}
}
