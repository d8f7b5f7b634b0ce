// Stand-in du moteur de MS SQL Server : traduit le T-SQL du programme pour SQLite, garde les règles de
// comparaison du serveur (collation insensible à la casse, lower, replace) et rend ses types de colonnes.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace SqlServer
{
	/// <summary>
	/// Traduction du T-SQL envoyé par le programme et mise en forme des résultats.
	/// </summary>
	internal static class TSql
	{
		#region Traduction

		private const RegexOptions I = RegexOptions.IgnoreCase;
		private static readonly Regex literal = new Regex("'(?:[^']|'')*'");
		private static readonly Regex dateLiteral = new Regex(@"^'\s*(\d{4}-\d\d-\d\d)( \d\d:\d\d:\d\d)?\s*'$");
		private static readonly Regex marker = new Regex("\u0001(\\d+)\u0001");
		private static readonly Regex dateText = new Regex(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d$");

		/// <summary>
		/// Rend l'instruction en SQL de SQLite. Les littéraux sont mis de côté avant la traduction :
		/// le texte saisi par l'usager n'est jamais touché, sauf les dates, rendues à la forme
		/// 'aaaa-mm-jj hh:mm:ss' sans espaces (SQLite compare les dates comme du texte).
		/// </summary>
		internal static string Translate(string sql)
		{
			List<string> literals = new List<string>();
			string s = literal.Replace(sql, delegate(Match m)
			{
				Match d = dateLiteral.Match(m.Value);
				literals.Add(d.Success ? "'" + d.Groups[1].Value + (d.Groups[2].Success ? d.Groups[2].Value : " 00:00:00") + "'" : m.Value);
				return "\u0001" + (literals.Count - 1) + "\u0001";
			});
			// Meltetec..Table ; tous les + du programme sont des concaténations.
			s = Regex.Replace(s, @"\bMeltetec\.\.", "", I).Replace("+", "||");
			// CONVERT(varchar, x, 14) = hh:mi:ss:mmm ; CONVERT(datetime, x, 8) = x ; CONVERT(int, x).
			s = Regex.Replace(s, @"\bCONVERT\s*\(\s*varchar\s*,\s*([\w.]+)\s*,\s*14\s*\)", "strftime('%H:%M:%S:000', $1)", I);
			s = Regex.Replace(s, @"\bCONVERT\s*\(\s*datetime\s*,\s*([\w.]+)\s*,\s*8\s*\)", "$1", I);
			s = Regex.Replace(s, @"\bCONVERT\s*\(\s*int\s*,\s*([\w.]+)\s*\)", "CAST($1 AS INT)", I);
			// cast(substring(cast(x as varchar), 0, 12) as datetime) : le jour de x à minuit ;
			// (..., 12, 8) : l'heure de x à la minute près.
			string idiom = @"\bcast\s*\(\s*substring\s*\(\s*cast\s*\(\s*([\w.]+)\s+as\s+varchar\s*\)\s*,\s*";
			s = Regex.Replace(s, idiom + @"0\s*,\s*12\s*\)\s*as\s+datetime\s*\)", "datetime(date($1))", I);
			s = Regex.Replace(s, idiom + @"12\s*,\s*8\s*\)\s*as\s+datetime\s*\)", "strftime('%H:%M', $1)", I);
			// DATEPART(HOUR|MINUTE, x) ; STR(n) : n cadré à droite sur 10 caractères.
			s = Regex.Replace(s, @"\bDATEPART\s*\(\s*HOUR\s*,\s*([^,()]+?)\s*\)", "CAST(strftime('%H', $1) AS INTEGER)", I);
			s = Regex.Replace(s, @"\bDATEPART\s*\(\s*MINUTE\s*,\s*([^,()]+?)\s*\)", "CAST(strftime('%M', $1) AS INTEGER)", I);
			s = Regex.Replace(s, @"\bSTR\s*\(", "printf('%10d', ", I);
			// SELECT TOP n ... : LIMIT n à la fin ; "TOP n DISTINCT", refusé par SQL Server, reste une erreur.
			Match top = Regex.Match(s, @"^\s*SELECT\s+TOP\s+(\d+)\s+(?!DISTINCT\b)", I);
			if (top.Success)
				s = "SELECT " + s.Substring(top.Length) + " LIMIT " + top.Groups[1].Value;
			// UPDATE T SET T.col = ... : SQLite refuse le nom de table devant la colonne.
			Match update = Regex.Match(s, @"^\s*UPDATE\s+(\w+)\s+SET\b", I);
			if (update.Success)
				s = Regex.Replace(s, @"\b" + update.Groups[1].Value + @"\.", "", I);
			return marker.Replace(s, delegate(Match m) { return literals[int.Parse(m.Groups[1].Value)]; });
		}

		#endregion

		#region Résultats

		/// <summary>
		/// Lit le résultat dans une table "Table" aux types de SQL Server : les colonnes de table
		/// gardent leur type déclaré (INT, BIT, DATETIME, VARCHAR) ; les expressions entières
		/// (COUNT, MAX...) deviennent Int32, les dates en texte DateTime, et une expression sans
		/// alias est nommée Column1, Column2... Rend null s'il n'y a pas de résultat.
		/// </summary>
		internal static DataTable Table(SqliteDataReader reader)
		{
			int count = reader.FieldCount;
			if (count == 0)
				return null;
			DataTable table = new DataTable("Table");
			bool[] expression = new bool[count];
			List<object[]> rows = new List<object[]>();
			while (reader.Read())
			{
				object[] values = new object[count];
				reader.GetValues(values);
				rows.Add(values);
			}
			for (int i = 0; i < count; i++)
			{
				expression[i] = reader.GetDataTypeName(i) == "";
				string name = reader.GetName(i);
				if (name == "" || (expression[i] && name.IndexOf('(') >= 0))
					name = "Column";
				string unique = name == "Column" ? "Column1" : name;
				for (int n = 1; table.Columns.Contains(unique); n++)
					unique = name + n;
				table.Columns.Add(unique, expression[i] ? ExpressionType(rows, i) : reader.GetFieldType(i));
			}
			table.BeginLoadData();
			foreach (object[] values in rows)
			{
				for (int i = 0; i < count; i++)
					if (expression[i] && values[i] is long && table.Columns[i].DataType == typeof(int))
						values[i] = Convert.ToInt32(values[i]);
					else if (expression[i] && values[i] is string && table.Columns[i].DataType == typeof(DateTime))
						values[i] = DateTime.ParseExact((string)values[i], "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
				table.LoadDataRow(values, true);
			}
			table.EndLoadData();
			return table;
		}

		private static Type ExpressionType(List<object[]> rows, int i)
		{
			Type type = null;
			foreach (object[] values in rows)
			{
				object value = values[i];
				if (value is DBNull)
					continue;
				Type t = value is long ? typeof(int) : value is string && dateText.IsMatch((string)value) ? typeof(DateTime) : value.GetType();
				type = (type == null || type == t) ? t : typeof(object);
			}
			return type ?? typeof(string);
		}

		#endregion

		#region Fonctions de SQL Server

		private static readonly CultureInfo french = new CultureInfo("fr-CA");

		/// <summary>
		/// Collation des colonnes texte (COLLATE NOCASE), comme celle du serveur : ordre français,
		/// insensible à la casse et aux accents, espaces de fin ignorés.
		/// </summary>
		[SqliteFunction(Name = "NOCASE", FuncType = FunctionType.Collation)]
		internal class NoCase : SqliteFunction
		{
			public override int Compare(string param1, string param2)
			{
				return french.CompareInfo.Compare(param1.TrimEnd(' '), param2.TrimEnd(' '), CompareOptions.IgnoreCase | CompareOptions.IgnoreNonSpace);
			}
		}

		/// <summary>
		/// lower() pour toutes les lettres, accentuées comprises.
		/// </summary>
		[SqliteFunction(Name = "lower", Arguments = 1, FuncType = FunctionType.Scalar)]
		internal class Lower : SqliteFunction
		{
			public override object Invoke(object[] args)
			{
				return args[0] is string ? ((string)args[0]).ToLower(french) : args[0];
			}
		}

		/// <summary>
		/// replace() insensible à la casse, comme sous la collation du serveur : replace(x, 'é', 'e')
		/// remplace aussi É.
		/// </summary>
		[SqliteFunction(Name = "replace", Arguments = 3, FuncType = FunctionType.Scalar)]
		internal class Replace : SqliteFunction
		{
			public override object Invoke(object[] args)
			{
				if (args[0] is DBNull || args[1] is DBNull || args[2] is DBNull)
					return DBNull.Value;
				string find = Convert.ToString(args[1], CultureInfo.InvariantCulture);
				string text = Convert.ToString(args[0], CultureInfo.InvariantCulture);
				if (find == "")
					return text;
				return Regex.Replace(text, Regex.Escape(find), Convert.ToString(args[2], CultureInfo.InvariantCulture).Replace("$", "$$"), RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
			}
		}

		#endregion
	}
}
