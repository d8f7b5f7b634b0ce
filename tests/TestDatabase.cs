using System;
using System.IO;
using SqlServer;

namespace Jalterio.Meltetec.Tests
{
	/// <summary>
	/// Base des tests qui travaillent sur une base : chaque test reçoit une base Meltetec neuve, faite
	/// par la commande d'installation dans un dossier temporaire que nomme MELTETEC_DATA.
	/// </summary>
	public abstract class TestDatabase : IDisposable
	{
		/// <summary>
		/// Dossier de la base du test.
		/// </summary>
		protected readonly string DataFolder = Path.Combine(Path.GetTempPath(), "meltetec-" + Guid.NewGuid().ToString("N"));

		/// <summary>
		/// Lundi de la semaine courante : les lignes de démonstration sont datées à partir de lui.
		/// </summary>
		protected static readonly DateTime Monday = DateTime.Today.AddDays(-(((int)DateTime.Today.DayOfWeek + 6) % 7));

		protected TestDatabase()
		{
			string scripts = null;
			for (DirectoryInfo folder = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); scripts == null; folder = folder.Parent)
				if (Directory.Exists(Path.Combine(folder.FullName, "Jalterio.Meltetec/Data")))
					scripts = Path.Combine(folder.FullName, "Jalterio.Meltetec/Data");
			Installation.Setup(scripts, DataFolder);
			Environment.SetEnvironmentVariable("MELTETEC_DATA", DataFolder);
		}

		public void Dispose()
		{
			Environment.SetEnvironmentVariable("MELTETEC_DATA", null);
			Directory.Delete(DataFolder, true);
		}
	}
}
