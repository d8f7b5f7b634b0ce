// Stand-in des classes OleDb (System.Data.OleDb, fournisseur SQLOLEDB) par lesquelles le programme
// joint MS SQL Server : chaque catalogue est un fichier SQLite, le T-SQL est traduit par TSql.
using System;
using System.Data;
using System.IO;
using Mono.Data.Sqlite;

namespace SqlServer
{
	#region OleDbConnection

	/// <summary>
	/// Connexion à un catalogue : "Initial Catalog=Meltetec" ouvre Data/Meltetec.db (ou le dossier que
	/// nomme MELTETEC_DATA) ; le catalogue master ne contient que la table sysdatabases.
	/// </summary>
	public class OleDbConnection
	{
		private string connectionString;
		internal SqliteConnection Sqlite;

		static OleDbConnection()
		{
			SqliteFunction.RegisterFunction(typeof(TSql.NoCase));
			SqliteFunction.RegisterFunction(typeof(TSql.Lower));
			SqliteFunction.RegisterFunction(typeof(TSql.Replace));
		}

		/// <summary>
		/// Crée la connexion ; seule la clé Initial Catalog de la chaîne de connexion sert.
		/// </summary>
		public OleDbConnection(string connectionString)
		{
			this.connectionString = connectionString;
		}

		/// <summary>
		/// Dossier des catalogues : la variable d'environnement MELTETEC_DATA, sinon Data sous le
		/// dossier de travail.
		/// </summary>
		public static string DataFolder
		{
			get { return Environment.GetEnvironmentVariable("MELTETEC_DATA") ?? "Data"; }
		}

		/// <summary>
		/// Ouvre le fichier du catalogue ; un catalogue absent lève une OleDbException, comme le serveur.
		/// </summary>
		public void Open()
		{
			string catalog = "";
			foreach (string part in connectionString.Split(';'))
			{
				string[] pair = part.Split(new char[] {'='}, 2);
				if (pair.Length == 2 && pair[0].Trim().Equals("Initial Catalog", StringComparison.OrdinalIgnoreCase))
					catalog = pair[1].Trim();
			}
			try
			{
				if (catalog.Equals("master", StringComparison.OrdinalIgnoreCase))
				{
					Sqlite = Connect(":memory:", false);
					new SqliteCommand("CREATE TABLE sysdatabases (name VARCHAR(128) COLLATE NOCASE); INSERT INTO sysdatabases VALUES ('master')", Sqlite).ExecuteNonQuery();
					if (Directory.Exists(DataFolder))
						foreach (string file in Directory.GetFiles(DataFolder, "*.db"))
						{
							SqliteCommand insert = new SqliteCommand("INSERT INTO sysdatabases VALUES (@name)", Sqlite);
							insert.Parameters.AddWithValue("@name", Path.GetFileNameWithoutExtension(file));
							insert.ExecuteNonQuery();
						}
				}
				else
				{
					Sqlite = Connect(Path.Combine(DataFolder, catalog + ".db"), true);
				}
			}
			catch (SqliteException e)
			{
				Sqlite = null;
				throw new OleDbException("Cannot open database \"" + catalog + "\": " + e.Message, e);
			}
		}

		/// <summary>
		/// Ferme la connexion ; sans effet si elle est déjà fermée.
		/// </summary>
		public void Close()
		{
			if (Sqlite != null)
			{
				Sqlite.Close();
				Sqlite = null;
			}
		}

		internal static SqliteConnection Connect(string file, bool mustExist)
		{
			SqliteConnection connection = new SqliteConnection("Data Source=" + file + ";FailIfMissing=" + mustExist);
			connection.Open();
			return connection;
		}
	}

	#endregion

	#region OleDbCommand

	/// <summary>
	/// Une instruction T-SQL sur une connexion ; elle est traduite pour SQLite à l'exécution.
	/// </summary>
	public class OleDbCommand
	{
		private string commandText;
		private OleDbConnection connection;

		/// <summary>
		/// Crée la commande pour le texte et la connexion donnés.
		/// </summary>
		public OleDbCommand(string cmdText, OleDbConnection connection)
		{
			this.commandText = cmdText;
			this.connection = connection;
		}

		/// <summary>
		/// Type de commande ; retenu sans effet (le programme n'appelle aucune procédure stockée).
		/// </summary>
		public CommandType CommandType { get; set; }

		/// <summary>
		/// Exécute l'instruction et rend le nombre de lignes touchées.
		/// </summary>
		public int ExecuteNonQuery()
		{
			using (SqliteCommand command = Prepare())
			{
				try { return command.ExecuteNonQuery(); }
				catch (SqliteException e) { throw Error(e); }
			}
		}

		/// <summary>
		/// Exécute l'instruction et rend un lecteur ; CloseConnection ferme la connexion avec lui.
		/// </summary>
		public OleDbDataReader ExecuteReader(CommandBehavior behavior)
		{
			try { return new OleDbDataReader(Prepare().ExecuteReader(), behavior == CommandBehavior.CloseConnection ? connection : null); }
			catch (SqliteException e) { throw Error(e); }
		}

		/// <summary>
		/// Exécute l'instruction et rend ses lignes typées comme SQL Server les rend, ou null si
		/// l'instruction ne rend pas de lignes (INSERT, UPDATE, DELETE).
		/// </summary>
		internal DataTable Fill()
		{
			bool opened = connection.Sqlite == null;
			if (opened)
				connection.Open();
			try
			{
				using (SqliteCommand command = Prepare())
				using (SqliteDataReader reader = command.ExecuteReader())
					return TSql.Table(reader);
			}
			catch (SqliteException e) { throw Error(e); }
			finally
			{
				if (opened)
					connection.Close();
			}
		}

		private SqliteCommand Prepare()
		{
			if (connection == null || connection.Sqlite == null)
				throw new InvalidOperationException("ExecuteReader requires an open and available Connection.");
			return new SqliteCommand(TSql.Translate(commandText), connection.Sqlite);
		}

		private OleDbException Error(SqliteException e)
		{
			return new OleDbException(e.Message + " [" + commandText.Trim() + "]", e);
		}
	}

	#endregion

	#region OleDbDataAdapter

	/// <summary>
	/// Remplit un DataSet avec le résultat de SelectCommand ; une instruction sans résultat est
	/// exécutée et n'ajoute aucune table.
	/// </summary>
	public class OleDbDataAdapter
	{
		/// <summary>
		/// Commande exécutée par Fill.
		/// </summary>
		public OleDbCommand SelectCommand { get; set; }

		/// <summary>
		/// Exécute SelectCommand, ajoute sa table "Table" au DataSet et rend le nombre de lignes.
		/// </summary>
		public int Fill(DataSet dataSet)
		{
			DataTable table = SelectCommand.Fill();
			if (table == null)
				return 0;
			dataSet.Tables.Add(table);
			return table.Rows.Count;
		}
	}

	#endregion

	#region OleDbDataReader

	/// <summary>
	/// Lecteur avant seulement sur le résultat d'une commande.
	/// </summary>
	public class OleDbDataReader
	{
		private SqliteDataReader reader;
		private OleDbConnection owner;

		internal OleDbDataReader(SqliteDataReader reader, OleDbConnection owner)
		{
			this.reader = reader;
			this.owner = owner;
		}

		/// <summary>
		/// Passe à la ligne suivante ; false à la fin.
		/// </summary>
		public bool Read()
		{
			return reader.Read();
		}

		/// <summary>
		/// Valeur de la colonne nommée dans la ligne courante.
		/// </summary>
		public object this[string name]
		{
			get { return reader[name]; }
		}

		/// <summary>
		/// Ferme le lecteur, et la connexion s'il a été ouvert avec CloseConnection.
		/// </summary>
		public void Close()
		{
			reader.Close();
			if (owner != null)
				owner.Close();
		}
	}

	#endregion

	#region OleDbException

	/// <summary>
	/// Erreur rendue par le serveur (ici par SQLite) pour une instruction ou une connexion.
	/// </summary>
	public class OleDbException : Exception
	{
		/// <summary>
		/// Crée l'erreur avec son message et l'erreur SQLite d'origine.
		/// </summary>
		public OleDbException(string message, Exception inner) : base(message, inner)
		{
		}
	}

	#endregion
}
