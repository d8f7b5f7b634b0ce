/*
 * Builds every screen of the program on the demo session that ProgramTest sets up and checks that
 * each one loaded a non-empty text dictionary. It then shows three dialogs and checks that their
 * button bar lies inside the client area, with the buttons placed right to left and not
 * overlapping.
 */
using System;
using System.Collections;
using System.Drawing.Printing;
using System.Windows.Forms;
using Jalterio.Meltetec.BusinessRules;
using Jalterio.Meltetec.Initialization;
using Jalterio.Meltetec.Win.Utils;
using Xunit;

namespace Jalterio.Meltetec.Tests
{
	/// <summary>
	/// Chaque écran se construit avec ses ressources et prend ses textes français dans son
	/// dictionnaire.
	/// </summary>
	public class FormsTests : ProgramTest
	{
		[Fact]
		public void EveryScreenOpensWithItsFrenchTexts()
		{
			Client client = ClientManager.GetClient2(1);
			Appointment appointment = NewAppointment(Monday.AddDays(1).AddHours(9), 1);
			// Screens that need data get client 1, a Tuesday 9:00 appointment, Monday and
			// specialist 1.
			Control[] screens = {
				new IndexForm(), new AboutMeltetecForm(), new AlertControl(true), new AlertSetterForm(appointment),
				new AppointmentRegisterForm(appointment), new AppointmentTypeForm(), new ClientForm(true), new DoubleAlertControl(),
				new InputForm(), new LoginForm(), new OptionsForm(), new PrintingForm(new PrintDocument()),
				new ProfilBuilderForm(), new ProfilForm(client), new QuickStartForm(),
				new ScheduleForm(new ArrayList(new DateTime[] { Monday }), new ArrayList(new Specialist[] { SpecialistManager.GetSpecialist(1) })),
				new SearchAppointmentForm(false), new SearchClientForm(), new SpecialistForm(),
				new SpecialistGroupAccessForm(UserManager.GetUniqueUser()), new SpecialistGroupForm(),
				new SplashScreenForm(), new UserForm(), new InitApplicationForm() };
			foreach (Control screen in screens)
			{
				// The assertion message names the screen type, so a failure points to the screen
				// whose dictionary is empty.
				TextDictionary dic = Field<TextDictionary>(screen, "dic");
				Assert.True(dic.Definitions.Count > 0, screen.GetType().Name);
				screen.Dispose();
			}
		}

		[Fact]
		public void DialogsOpenWithTheirWholeButtonBarInside()
		{
			foreach (Form dialog in new Form[] { new AppointmentRegisterForm(NewAppointment(Monday.AddDays(1).AddHours(9), 1)), new SearchClientForm(), new ClientForm(true) })
			{
				dialog.Show();
				Panel bar = Field<Panel>(dialog, "panButtons");
				Assert.True(bar.Bottom <= dialog.ClientSize.Height && bar.Right <= dialog.ClientSize.Width, dialog.GetType().Name);
				// left starts at the bar's width and moves to each button's Left: with a 400-wide
				// bar, a first button spanning 310 to 390 passes, and the next one must end by
				// 310.
				int left = bar.ClientSize.Width;
				foreach (Control button in Field<ArrayList>(dialog, "vecButtons"))
				{
					// Placés de droite à gauche, chacun dans la barre et sans chevaucher le précédent.
					Assert.True(button.Left >= 0 && button.Right <= left, dialog.GetType().Name + " " + button.Text);
					left = button.Left;
				}
				dialog.Dispose();
			}
		}
	}
}
