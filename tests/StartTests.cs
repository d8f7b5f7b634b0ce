using System;
using System.IO;
using System.Windows.Forms;
using Jalterio.Meltetec.BusinessRules;
using Jalterio.Meltetec.Initialization;
using Jalterio.Meltetec.Win.Utils;
using Xunit;

namespace Jalterio.Meltetec.Tests
{
	/// <summary>
	/// Le démarrage de l'édition démo jusqu'à la fenêtre principale, et la fin du programme.
	/// </summary>
	public class StartTests : ProgramTest
	{
		[Fact]
		public void StartShowsTheMainWindowFilledFromTheDatabaseAndClosingItEndsTheProgram()
		{
			// L'état que laisse l'installation serveur (mono SqlServer.exe setup).
			StepState setup = new StepState();
			setup.SetupType = SetupType.Server;
			setup.MsdeInstalled = setup.MsdeStarted = setup.DbAttached = setup.DbInitialized = true;
			StepState.ToXML(setup);
			try
			{
				// Le constructeur rend la main quand la minuterie ferme l'écran d'accueil.
				StartApplicationContext start = new StartApplicationContext();
				IndexForm main = Field<IndexForm>(start, "mainForm");
				Assert.True(main.Visible);
				Assert.False(Field<Form>(start, "splashScreen").Visible);
				Assert.Empty(Messages);

				SpecialistControl specialists = Field<SpecialistControl>(main, "specialistContol");
				Assert.Equal(SpecialistManager.ListActivesSpecialistsDataSet().Tables[0].Rows.Count, specialists.Specialists.Count);
				// Un spécialiste choisi : le calendrier marque ses jours libres, et un jour de la semaine de
				// démonstration montre ses disponibilités dans l'agenda.
				SingleMonthCalendar calendar = Field<SingleMonthCalendar>(main, "singleMonthCalendar");
				specialists.SelectedSpecialists = new System.Collections.ArrayList(new object[] { specialists.Specialists[0] });
				Assert.True(calendar.UltraMonthViewSingle1.CalendarInfo.Appointments.Count > 0);
				calendar.ShowAndSelectDate(Monday.AddDays(1));
				Assert.True(Field<DayAgenda>(main, "dayAgenda").HasSchedule());

				bool ended = false;
				start.ThreadExit += delegate { ended = true; };
				main.Close();
				Assert.True(ended);
			}
			finally
			{
				File.Delete("setupstate.gzl");
			}
		}
	}
}
