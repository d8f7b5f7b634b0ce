// Stand-in de l'installation du serveur (MSDE, net start, osql sp_attach_db et gzl_init_*) que fait
// l'assistant de premier démarrage : "mono SqlServer.exe setup" laisse ce qu'elle laisserait.
using System;
using System.Globalization;
using System.IO;
using Mono.Data.Sqlite;

namespace SqlServer
{
	/// <summary>
	/// Création de la base Meltetec à partir du schéma et des lignes livrés avec le programme.
	/// </summary>
	public static class Installation
	{
		/// <summary>
		/// Commande "setup", lancée dans le dossier du programme : crée Data/Meltetec.db et inscrit les
		/// quatre étapes de l'installation serveur comme faites dans setupstate.gzl.
		/// </summary>
		public static int Main(string[] args)
		{
			if (args.Length != 1 || args[0] != "setup")
			{
				Console.Error.WriteLine("usage : mono SqlServer.exe setup");
				return 1;
			}
			Setup("Data", OleDbConnection.DataFolder);
			File.WriteAllText("setupstate.gzl",
				"<?xml version=\"1.0\" encoding=\"utf-8\"?>\n" +
				"<StepState xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\n" +
				"  <SetupType>Server</SetupType>\n  <MsdeInstalled>true</MsdeInstalled>\n  <MsdeStarted>true</MsdeStarted>\n" +
				"  <DbAttached>true</DbAttached>\n  <DbInitialized>true</DbInitialized>\n</StepState>\n");
			return 0;
		}

		/// <summary>
		/// Crée Meltetec.db dans dataFolder avec Meltetec.schema.sql, puis charge gzl_init_fr.sql et
		/// gzl_init_fr_demo.sql (l'édition démo en français) pris dans scriptFolder. Les lignes de
		/// démonstration sont datées de la semaine courante (paramètre @lundi).
		/// </summary>
		public static void Setup(string scriptFolder, string dataFolder)
		{
			string file = Path.Combine(dataFolder, "Meltetec.db");
			if (File.Exists(file))
				throw new IOException(file + " existe déjà.");
			Directory.CreateDirectory(dataFolder);
			DateTime today = DateTime.Today;
			string monday = today.AddDays(-(((int)today.DayOfWeek + 6) % 7)).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
			try
			{
				using (SqliteConnection connection = OleDbConnection.Connect(file, false))
				using (SqliteTransaction transaction = connection.BeginTransaction())
				{
					foreach (string script in new string[] {"Meltetec.schema.sql", "gzl_init_fr.sql", "gzl_init_fr_demo.sql"})
					{
						SqliteCommand command = new SqliteCommand(File.ReadAllText(Path.Combine(scriptFolder, script)), connection, transaction);
						command.Parameters.AddWithValue("@lundi", monday);
						command.ExecuteNonQuery();
					}
					transaction.Commit();
				}
			}
			catch
			{
				// Une base à moitié faite ne doit pas passer pour installée au prochain démarrage.
				File.Delete(file);
				throw;
			}
		}
	}
}
