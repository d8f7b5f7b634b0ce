/*
 * Reads and writes the access-control tables: which specialist groups a user may see, which menu
 * interfaces a user group may open, and an appointment search limited to what a user may see.
 * Every method builds one SQL string, escapes text values with EscapeQuotes, runs it through the
 * shared dbTool with KOfQ.OneScalar and casts the result to a DataSet. The only state kept between
 * calls is that dbTool, so the methods can be called in any order.
 */
using System;
using System.Data;
using Jalterio.Meltetec.DataAccess.DataManager;

namespace Jalterio.Meltetec.DataAccess
{
	public class Security
	{
		// Declare the DBTool
		DBTool dbTool = new DBTool();

		public Security()
		{

		}

		/// <summary>
		/// Doubles each single quote so a text value can sit inside a quoted SQL literal, so O'Neil
		/// becomes O''Neil. A null input gives null, which C# string concatenation then turns into
		/// an empty literal.
		/// </summary>
		private static string EscapeQuotes(string value)
		{
			return (value == null) ? null : value.Replace("'", "''");
		}

		// Select the specialist groups for a user
		public DataSet SelectSpecialistGroups(string userCode)
		{
			string sqlExpression = "Select * From UsagerGroupeSpecialiste Where CodeUsager = '" + EscapeQuotes(userCode) + "'";
			DataSet data = (System.Data.DataSet)dbTool.executeQuery(sqlExpression, KOfQ.OneScalar);
			return data;
		}

		// Insert a specialist group to the securtity association
		public void InsertSpecialistGroupAccess(string userCode, int specialistGroupCode)
		{
			// The values are positional, user code first and group code second, so they follow the
			// table's column order.
			string sqlExpression = "Insert Into UsagerGroupeSpecialiste Values ('" + EscapeQuotes(userCode) + "', " + specialistGroupCode + ")";
			dbTool.executeQuery(sqlExpression, KOfQ.OneScalar);
		}

		// Delete a specialist group from the securtity association
		public void DeleteSpecialistGroupAccess(string userCode, int specialistGroupCode)
		{
			// Removes only this one user/group pair and leaves the user's other groups in place.
			string sqlExpression = "Delete From UsagerGroupeSpecialiste Where  CodeUsager = '" + EscapeQuotes(userCode) + "' And CodeGroupeSpecialiste = " + specialistGroupCode;
			dbTool.executeQuery(sqlExpression, KOfQ.OneScalar);
		}

		// Select all menu interfaces
		public DataSet SelectAllInterfaces()
		{
            DataSet data = (System.Data.DataSet)dbTool.executeQuery("Select CodeInterface, NomItemMenu From Interface", KOfQ.OneScalar);
			return data;
		}

		// Select access by groups
		public DataSet SelectPermittedInterfaces(int userGroupCode)
		{
			// This is an inner join, so an interface comes back only when it has a
			// GroupeUsagerInterface row for this group.
			string sqlExpression = "Select Interface.CodeInterface, Description From Interface INNER JOIN GroupeUsagerInterface ON (Interface.CodeInterface = GroupeUsagerInterface.CodeInterface) WHERE CodeGroupeUsager = " + userGroupCode;

            DataSet data = (System.Data.DataSet)dbTool.executeQuery(sqlExpression, KOfQ.OneScalar);
			return data;
		}

		/// <summary>
		/// Select appointment with all specefied fenetre
		/// </summary>
		public DataSet SelectAppointmentPersonnalizedSecurity(string userCode, string firstName, string lastName,
            string phoneNumber, DateTime birthDate, string codeDossier, int codeSpecialist,
            int codeAppType, DateTime beginDate, DateTime endDate, bool needClient, int top)
		{
            // A user may see an appointment through a specialist group linked to the user in
            // UsagerGroupeSpecialiste, or because the specialist is the one tied to the user's own
            // Usager row. Only active specialists and appointments with EstADeplacer 0 count. Both
            // link tables sit in the From list while each side of the OR ties only one of them, so
            // matching rows repeat, and Distinct folds them back into one.
            string sqlExpression ="Select TOP " + top.ToString() +
            " Distinct " +
			"Client.CodeDossier, " +
			"Client.Nom, " +
            "Client.Prenom Prénom, " +
			"RendezVous.Description, " +
            "Client.DateNaissance 'Date de naissance', " +
			"TypeRendezVous.Description 'Type rendez-vous', " +	
            "RendezVous.DateHeure Date, " +
            "CONVERT(datetime,RendezVous.DateHeure,8) Heure, " +
            "(Specialiste.Nom + ', ' + Specialiste.Prenom) 'Spécialiste', " + 
			"Commentaire, " +
            "Specialiste.CodeSpecialiste " +
            " From RendezVous, Client, TypeRendezVous, Specialiste, Commentaire, UsagerGroupeSpecialiste, Usager " +
			" Where Client.CodeDossier = RendezVous.CodeDossier " +
			" And TypeRendezVous.CodeTypeRendezVous = RendezVous.CodeTypeRendezVous " +
			" And Specialiste.CodeSpecialiste = RendezVous.CodeSpecialiste " +		
			" And RendezVous.CodeCommentaire = Commentaire.CodeCommentaire " +
            " And EstADeplacer = 0 " +
            " " + "And Specialiste.EstActif = 1 And ((Specialiste.CodeGroupeSpecialiste = UsagerGroupeSpecialiste.CodeGroupeSpecialiste " +
                                                   " And UsagerGroupeSpecialiste.CodeUsager = '" + EscapeQuotes(userCode) + "')" +
                                             " OR (Specialiste.CodeSpecialiste = Usager.CodeSpecialiste And Usager.CodeUsager = '" + EscapeQuotes(userCode) + "'))";


            // A default DateTime marks a date argument as not given, and each such argument leaves
            // its filter out.
            DateTime testEmptyDate = new DateTime();

			// Accented letters in the stored first name are mapped to plain ones and lowercased
			// before the prefix Like, so a search for "helene" matches Hélène. An empty string
			// skips the filter, and the same holds for lastName, phoneNumber and codeDossier.
			if(firstName != "")
				sqlExpression += " AND lower(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(Client.Prenom,'è','e'),'é','e'),'ê','e'),'ë','e'),'à','a'),'â','a'),'ç','c'),'ô','o'),'î','i'),'ï','i'),'ù','u'), 'û','u'),'ä','a'),'ö','o'),'ò','o'),'ì','i'),'ü','u')) Like '" + Format.ReplaceSpecialChar(firstName) + "%' ";
			if(lastName != "")
				sqlExpression += " AND lower(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(Client.Nom,'è','e'),'é','e'),'ê','e'),'ë','e'),'à','a'),'â','a'),'ç','c'),'ô','o'),'î','i'),'ï','i'),'ù','u'), 'û','u'),'ä','a'),'ö','o'),'ò','o'),'ì','i'),'ü','u')) Like '" + Format.ReplaceSpecialChar(lastName) + "%' ";
			// Only the date part is compared, so any time of day in birthDate is ignored.
			if(birthDate.Date != testEmptyDate.Date)
				sqlExpression += " AND Client.DateNaissance = '" + Format.FormatDate(birthDate.Date) + "' ";
			if(phoneNumber != "")
				sqlExpression += " AND Client.TelephoneResidence = '" + EscapeQuotes(phoneNumber) + "' ";
			if(codeDossier != "")
				sqlExpression += " AND Client.CodeClientAffiche = '" + EscapeQuotes(codeDossier) + "'";
			// Zero means no specialist filter, and the same holds for codeAppType below.
			if(codeSpecialist != 0)
				sqlExpression += " AND Specialiste.CodeSpecialiste = '" + codeSpecialist + "'";
        	if(codeAppType != 0)
				sqlExpression += " AND TypeRendezVous.CodeTypeRendezVous = '" + codeAppType + "'";
            // beginDate and endDate bound the appointment time inclusively, and either one may be
            // given alone.
            if(beginDate != new DateTime())
				sqlExpression += " AND RendezVous.DateHeure >= '" + Format.FormatDate(beginDate) + "'";
            if (endDate != new DateTime())
				sqlExpression += " AND RendezVous.DateHeure <= '" + Format.FormatDate(endDate) + "'";

            // When needClient is true the search keeps appointments tied to a client file; when it
            // is false it keeps only those with CodeDossier 0.
            sqlExpression +=" And RendezVous.CodeDossier " + ((needClient == true) ? " != 0" : "= 0");

            // Newest appointments come first, then rows are sorted by client name and file, so
            // appointments at the same time keep a fixed order.
            sqlExpression+=	" Order By DateHeure DESC, Client.Nom, Client.Prenom, Client.DateNaissance, Client.CodeDossier";

            DataSet data = (System.Data.DataSet)dbTool.executeQuery(sqlExpression, KOfQ.OneScalar);
			return data;
		}
	}
}
