using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinDock;
using Jalterio.Meltetec.Win.Utils;
using Jalterio.Meltetec.BusinessRules; 
namespace Jalterio.Meltetec
{
	/// <summary>
	/// Description résumée de IndexForm.
	/// </summary>
	public partial class IndexForm : System.Windows.Forms.Form
	{		
		/// <summary>
		/// Si on change la vision on doit etre informe si la derniere vision du rendez vous glisse est hebdo et que maintenant on veut passer en mensuel
		/// IndexForm doit se souvenir du dernier clic pour savoir si le clic courant ::
		/// 1)provient de l'agenda dans ce cas il faut changer la vision du rendez vous glissé avant de changer la vision 
		/// 2)provient d'une alerte dans ce cas il faut changer la vision du rendez vous glissé avant de changer la vision 
		/// 3)provient d'autre chose dans ce cas il ne faut pas changer la vision du rendez vous glissé avant de changer la vision 
		/// </summary>
		private enum LastClick
		{
			agenda,
			appointmentToMove,
			alerts
		};

		private void switchView(bool week)
		{	
			// Capture the count before turning off multi-select, because that can drop selected
			// specialists and the calendar must then get the reduced list.
			int selectedCountBefore = specialistContol.SelectedSpecialists.Count;
			specialistContol.AllowMultiSelect=!week;
			if(selectedCountBefore!=specialistContol.SelectedSpecialists.Count)
			{
				singleMonthCalendar.Specialists=(Specialist[]) specialistContol.SelectedSpecialists.ToArray(typeof(Specialist));
			}//fin du if

			singleMonthCalendar.SwitchView(week);

			if(week)
			{
				//on agit sur les dimensions de l'agenda
				//18 pixel c'est pour utiliser MarginSpecialistWidth et qu'l n'y a pas de perte de l'information
				int width = this.Width-175-specialistContol.Width-18;
				dayAgenda.Width = width;
			}
			else
			{
				//on agit sur les dimensions de l'agenda
				dayAgenda.Width = 280;
			}
			// Called after the width is set, so the agenda is rebuilt at its new size.
			setAgenda();
			
		}

		#region méthodes de $VS_NET

		/// <summary>
		/// Point d'entrée principal de l'application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// The culture is set before any form is created, so every form formats dates and
			// numbers with InitConstants.Culture.
			System.Threading.Thread.CurrentThread.CurrentCulture= new System.Globalization.CultureInfo(InitConstants.Culture , false);	
			Application.Run(new StartApplicationContext() );
		}
		#endregion

		private void doubleAlertControl_Clicked(object sender, System.EventArgs e)
		{
			// Records that the click came from the alerts, which decides how the moved
			// appointment's view is handled on the next view change.
			lastClick = LastClick.alerts;
		}


	}//fin de la classe
}
