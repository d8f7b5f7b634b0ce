/*
 * Runs client, appointment and schedule operations through the static manager classes on the
 * database that TestDatabase builds fresh for each test, so every expected count starts from the
 * demo rows: four appointments, and the first added client gets code 4. The last test checks the
 * installer's two queries through a helper that opens its own connection for each query.
 */
using System;
using System.Collections;
using System.Data;
using Jalterio.Meltetec.BusinessRules;
using SqlServer;
using Xunit;

namespace Jalterio.Meltetec.Tests
{
	/// <summary>
	/// Les clients, rendez-vous et disponibilités sur la base de démonstration, par les classes
	/// *Manager comme le programme les appelle, et les deux requêtes de l'assistant d'installation.
	/// </summary>
	public class DatabaseTests : TestDatabase
	{
		/// <summary>
		/// Builds a client with a fixed address, phone and dates, so each test varies only the
		/// code, names and city; code 0 is passed when adding.
		/// </summary>
		private static Client NewClient(int code, string lastName, string firstName, string city)
		{
			return new Client(code, lastName, firstName, "F", new DateTime(1970, 5, 17), "1 rue du Parc", city, "CA", "QC",
				"G1R 2B5", "418 555-0199", "", "", "", "", false, DateTime.Today, new DateTime(), new Comment(0, ""), "", "");
		}

		[Fact]
		public void ClientIsAddedFoundWithoutAccentsOrCaseAndEdited()
		{
			Client added = ClientManager.AddClient(NewClient(0, "Hébert", "Gérard", "Québec"));
			Assert.Equal(4, added.CodeClient);
			Assert.Equal("4", added.CodeClientAffiche);

			// An unaccented upper-case first name and a lower-case last name still match the
			// stored accented client, so the search ignores both accents and case.
			ArrayList found = ClientManager.SearchClient("GERARD", "hebert", 10);
			Assert.Single(found);
			Assert.Equal("Hébert", ((Client)found[0]).LastName);

			Client edited = NewClient(added.CodeClient, "Hébert", "Gérard", "Lévis");
			edited.CodeClientAffiche = added.CodeClientAffiche;
			Assert.Equal("Lévis", ClientManager.EditClient(edited).City);
		}

		[Fact]
		public void NameWithAnApostropheIsStoredFoundAndEditedAsTyped()
		{
			// Each path (storing, reading back, both searches and editing) must keep the
			// apostrophe exactly as typed.
			Client added = ClientManager.AddClient(NewClient(0, "D'Amour", "Gérard", "L'Islet"));
			Assert.Equal("D'Amour", ClientManager.GetClient2(added.CodeClient).LastName);
			Assert.Single(ClientManager.SearchClient("", "d'amour", 10));
			Assert.Equal(1, ClientManager.SearchClientToDataSet("", "d'amour", "", new DateTime(), "", 10).Tables[0].Rows.Count);

			Client edited = NewClient(added.CodeClient, "D'Amour", "Gérard", "L'Islet");
			edited.CodeClientAffiche = added.CodeClientAffiche;
			Assert.Equal("L'Islet", ClientManager.EditClient(edited).City);
		}

		[Fact]
		public void AppointmentIsAddedAndReadBackByDay()
		{
			DateTime wednesday = Monday.AddDays(2);
			AppointmentType consultation = new AppointmentTypeManager().GetAppointmentType(1);
			AppointmentManager.AddAppointment(new Appointment(2, wednesday.AddHours(14), 2, consultation, null, 0, "NC", ""));

			ArrayList day = AppointmentManager.GetAppointmentList(2, wednesday);
			Assert.Single(day);
			Assert.Equal("Côté", ((Appointment)day[0]).Client.LastName);
			// Specialist 1 already has a demo appointment on Wednesday, so one row comes back for
			// it as well.
			Assert.Single(AppointmentManager.GetAppointmentList(1, wednesday));

			// TOP 1 des rendez-vous de Sophie, du plus récent au plus ancien ; l'heure en texte hh:mm.
			DataTable found = AppointmentManager.SearchAppointmentToDataSet("sophie", "", "", new DateTime(), "", 0, 0,
				new DateTime(), new DateTime(), true, 1).Tables[0];
			Assert.Single(found.Rows);
			Assert.Equal("14:00", found.Rows[0]["Heure"]);
			Assert.Equal(5, AppointmentManager.GetTotalAppointmentCount());
		}

		[Fact]
		public void ScheduleSlotHoldsTheTimesBetweenItsBounds()
		{
			DateTime saturday = Monday.AddDays(5);
			AppointmentType consultation = new AppointmentTypeManager().GetAppointmentType(1);
			// The bounds carry an unrelated 2001 date, and the checks below still match Saturday
			// appointments by their time of day.
			ScheduleManager.AddSchedule(new Schedule(saturday, 2, new DateTime(2001, 1, 1, 8, 0, 0), new DateTime(2001, 1, 1, 9, 30, 0), consultation));

			Assert.Single(ScheduleManager.GetScheduleList(2, saturday));
			// 8:45 falls inside, 9:30 equals the end bound and still counts, 9:45 is past it, and
			// 8:45 fails for specialist 1 because the slot belongs to specialist 2.
			Assert.True(ScheduleManager.IsInSchedule(new Appointment(2, saturday.AddHours(8).AddMinutes(45), consultation, 1, null, 0)));
			Assert.True(ScheduleManager.IsInSchedule(new Appointment(2, saturday.AddHours(9).AddMinutes(30), consultation, 1, null, 0)));
			Assert.False(ScheduleManager.IsInSchedule(new Appointment(2, saturday.AddHours(9).AddMinutes(45), consultation, 1, null, 0)));
			Assert.False(ScheduleManager.IsInSchedule(new Appointment(1, saturday.AddHours(8).AddMinutes(45), consultation, 1, null, 0)));
		}

		[Fact]
		public void AppointmentIsDeleted()
		{
			// Removes the demo appointment of specialist 1 on Tuesday at 9:00, the only one that
			// day, taking the total from four to three.
			AppointmentManager.DeleteAppointment(1, Monday.AddDays(1).AddHours(9), 0);

			Assert.Empty(AppointmentManager.GetAppointmentList(1, Monday.AddDays(1)));
			Assert.Equal(3, AppointmentManager.GetTotalAppointmentCount());
		}

		[Fact]
		public void WizardFindsTheAttachedAndInitialisedDatabase()
		{
			// The first query finds the Meltetec database registered on the server; the second
			// shows the Province table has rows, so initialization ran.
			Assert.Equal(1, Count("Master", "SELECT COUNT(*) as Existe FROM sysdatabases WHERE (name = 'Meltetec')"));
			Assert.True(Count("Meltetec", "SELECT COUNT(*) as NbProv FROM Meltetec..Province") > 0);
		}

		/// <summary>
		/// Envoie la requête comme InitApplicationForm et rend le compte lu par (int).
		/// </summary>
		private static int Count(string catalog, string sql)
		{
			// The connection is closed in the finally block, even when the query or the int cast
			// fails.
			OleDbConnection conn = new OleDbConnection("Provider=SQLOLEDB;Data Source=POSTE\\PGIGAZEL;Initial Catalog=" + catalog + ";User Id=sa;Password=x;");
			try
			{
				conn.Open();
				OleDbDataAdapter adapter = new OleDbDataAdapter();
				adapter.SelectCommand = new OleDbCommand(sql, conn);
				DataSet ds = new DataSet();
				adapter.Fill(ds);
				return (int)ds.Tables[0].Rows[0][0];
			}
			finally
			{
				conn.Close();
			}
		}
	}
}
