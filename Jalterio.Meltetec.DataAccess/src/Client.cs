/*
 * Manages client records in the Client table, with searches that join the Commentaire table to
 * return each client's comment text. Searches build their Where clause piece by piece, folding
 * accented letters and matching names by prefix. Inserts and updates turn a fixed array of 21
 * values into SQL, writing default dates and empty text as NULL and booleans as 1 or 0. Codes of
 * removed clients are kept in CodeDossierLibre: DeleteClient adds the code there,
 * GetFreeClientCode hands back the smallest pooled code or the highest CodeDossier plus one, and
 * InsertClient removes the code it used from the pool.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Jalterio.Meltetec.DataAccess.DataManager;
namespace Jalterio.Meltetec.DataAccess
{
	/// <summary>
	/// classe réprésentant un client
	/// </summary>
	public class Client
	{
        #region VARIABLES
        /// <summary>
        /// objet permettant la liaison avec la base de donnée
        /// </summary>
        DBTool dbTool = new DBTool();
        /// <summary>
        /// variable contenant les nomes des champs de la table client
        /// </summary>
        private string titresColonne =  " CodeDossier, " +
            "Nom, " +
            "Prenom, " +
            "Sexe, " +
            "DateNaissance, " +
            "Adresse, " +
            "Ville, " +
            "CodePays, " +
            "CodeProvince, " +
            "CodePostal, " +
            "TelephoneResidence, " +
            "TelephoneTeleavertisseur, " +
            "TelephoneCellulaire, " +
            "TelephoneBureau, " +
            "Reference, " +
            "EstPaye, " +
            " DateOuvertureDossier, " +
            "DateDerniereVisite, " +
            "Client.CodeCommentaire, " +
            "codeClientAffiche, " +
            "RegionAutre, " +
            "Commentaire";
        /// <summary>
        /// variable contenant les nomes des champs de la table client
        /// </summary>
        private static string smallTitresColonneStatiques = " Client.CodeDossier clientCodeDossier, " +
            "Client.Nom clientNom, " +
            "Client.Prenom clientPrenom, " +
            " Client.DateNaissance clientDateNaissance, " +
            "Client.TelephoneResidence clientTelephoneResidence, " +
            "Client.CodePays clientCodePays ";

        #endregion

        /// <summary>
        /// propriété du nom de colonne statique
        /// </summary>
        public static string SmallTitresColonnes
        {
            // Aliases such as clientNom let a query that joins Client with other tables pick these
            // few columns without name clashes.
            get { return smallTitresColonneStatiques; }
        }

		public Client()
		{
		}
        #region METHODES
        /// <summary>
        /// double les apostrophes d'une valeur texte insérée dans une requête
        /// </summary>
        private static string EscapeQuotes(string value)
        {
            // Uses the same quote doubling as AppointmentType, so D'Amour becomes D''Amour, and
            // null stays null.
            return (value == null) ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// méthode de selection de tous les clients dans la base de donnée
        /// </summary>
        /// <returns>la liste des clients</returns>
        public DataSet SelectClient()
        {
            // The comma join and its Where condition keep only clients whose CodeCommentaire
            // matches a Commentaire row. The Commentaire column at the end of titresColonne comes
            // from that row.
            string selectString = "Select " + titresColonne + " From Client, Commentaire where Client.CodeCommentaire = Commentaire.CodeCommentaire Order By CodeDossier";
            DataSet resultat = (DataSet)dbTool.executeQuery(selectString, KOfQ.Query);
            return resultat;
        }
        /// <summary>
        /// méthode de selection du client numéro "codeDossier" dans la base de donnée
        /// </summary>
        /// <param name="codeDossier">le code du client à chercher</param>
        /// <returns>le client</returns>
        public DataSet SelectClient(int codeDossier)
        {
            // The code is placed in quotes, and an unknown code yields an empty table.
            string selectString = "Select " + titresColonne + " From Client Inner Join Commentaire On Client.CodeCommentaire = Commentaire.CodeCommentaire Where CodeDossier = '" + codeDossier + "' Order By CodeDossier";
            DataSet resultat = (DataSet)dbTool.executeQuery(selectString, KOfQ.Query);
            return resultat;
        }

        /// <summary>
        /// méthode de selection de tout les client ayant le prénom et/ou le nom spécifiés
        /// </summary>
        /// <param name="firstName">le premier nom du client à sélectionner</param>
        /// <param name="lastName">le dernier nom du client à sélectionner</param>
        /// <param name="top" type="int32">les résultats à retourner</param>
        /// <returns>un dataset</returns>
        public DataSet SelectClient(string firstName, string lastName, int top)
        {
            // The value of top goes straight into TOP, so 0 returns no rows. The Where keyword is
            // added only when at least one name is given; with both names empty, every client
            // joined to a comment is returned, up to top rows.
            string selectString = "Select Top " + top + " " + titresColonne + " From Client Inner Join Commentaire On Client.CodeCommentaire = Commentaire.CodeCommentaire ";
            if ( firstName != "" || lastName != "" )
            {
                selectString += "Where ";
            }
            if (firstName != "")
            {
                // The nested replace calls fold the accented vowels and ç in the stored first name
                // to plain letters, and lower() then lowercases it. The search term goes through
                // Format.ReplaceSpecialChar and quote doubling, and the trailing % makes the
                // search a prefix match.
                selectString += "lower(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(Prenom,'è','e'),'é','e'),'ê','e'),'ë','e'),'à','a'),'â','a'),'ç','c'),'ô','o'),'î','i'),'ï','i'),'ù','u'), 'û','u'),'ä','a'),'ö','o'),'ò','o'),'ì','i'),'ü','u')) Like '" + EscapeQuotes(Format.ReplaceSpecialChar(firstName)) + "%' ";

				if (lastName != ""){
					// And is written only when a last-name condition follows, so a first name
					// alone leaves no dangling And.
					selectString += "And ";
				}
            
            }
            
			if (lastName != "")
            {
                // Applies the same accent folding and prefix match to Nom.
                selectString += "lower(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(Nom,'è','e'),'é','e'),'ê','e'),'ë','e'),'à','a'),'â','a'),'ç','c'),'ô','o'),'î','i'),'ï','i'),'ù','u'), 'û','u'),'ä','a'),'ö','o'),'ò','o'),'ì','i'),'ü','u')) Like '" + EscapeQuotes(Format.ReplaceSpecialChar(lastName)) + "%' ";
            }
            // Sorting by name, then by birth date and code, keeps clients with the same name in a
            // stable order.
            selectString += " Order By Nom, Prenom, DateNaissance, CodeDossier ";
            DataSet resultat = (DataSet)dbTool.executeQuery(selectString, KOfQ.Query);
            return resultat;
        }

        /// <summary>
        /// méthode de selection de tout les client ayant le prénom  , le nom , le téléphone ,la date de naissance spécifiés
        /// </summary>
        /// <param name="firstName">le premier nom du client à sélectionner</param>
        /// <param name="lastName">le dernier nom du client à sélectionner</param>
        /// <param name="top" type="int32">les résultats à retourner</param>
		///         <param name="codeDossier">le code dossier</param>
        /// <returns>un dataset</returns>

        public DataSet SelectClientPersonnalized(string firstName, string lastName, string phoneNumber, DateTime birthDate, string codeDossier, int top)
        {
            // The base query already has a Where clause, which also skips the row with codeDossier
            // 0, so every filter below is appended with AND. Columns get French display labels,
            // and Nom du client combines the names as Nom, Prenom.
            string selectString = "SELECT TOP " + top.ToString() + " codeDossier, Nom, Prenom Prénom, (Nom + ', ' + Prenom) 'Nom du client', DateNaissance 'Date de naissance', TelephoneResidence 'Téléphone', Commentaire.Commentaire Commentaire, CodePays, codeClientAffiche DossierAffiche  FROM Client, Commentaire  WHERE Client.codeCommentaire = Commentaire.codeCommentaire  AND Not codeDossier = 0 ";
            // new DateTime() is DateTime.MinValue, not the current time. A birthDate equal to it
            // means no birth date filter is applied.
            DateTime now = new DateTime();

            if (firstName != "")
            {
                selectString += " AND lower(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(Prenom,'è','e'),'é','e'),'ê','e'),'ë','e'),'à','a'),'â','a'),'ç','c'),'ô','o'),'î','i'),'ï','i'),'ù','u'), 'û','u'),'ä','a'),'ö','o'),'ò','o'),'ì','i'),'ü','u')) Like '" + EscapeQuotes(Format.ReplaceSpecialChar(firstName)) + "%' ";
            }
            if (lastName != "")
            {
                selectString += " AND lower(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(Nom,'è','e'),'é','e'),'ê','e'),'ë','e'),'à','a'),'â','a'),'ç','c'),'ô','o'),'î','i'),'ï','i'),'ù','u'), 'û','u'),'ä','a'),'ö','o'),'ò','o'),'ì','i'),'ü','u')) Like '" + EscapeQuotes(Format.ReplaceSpecialChar(lastName)) + "%' ";
            }
            // The filter is added only when a real birth date was passed, and it compares the
            // dates for exact equality.
            if (birthDate.Date != now.Date)
            {
                selectString += " AND DateNaissance = '" + Format.FormatDate(birthDate.Date) + "' ";
            }
            if (phoneNumber != "")
            {
                // Both sides drop spaces, dashes, dots and parentheses before an exact comparison,
                // so (514) 555-1234 and 514.555.1234 both match a stored 514-555-1234.
                selectString += " AND replace(replace(replace(replace(replace(TelephoneResidence,' ',''),'-',''),'.',''),')',''),'(','') = '" + phoneNumber.Replace(" ", "").Replace(".", "").Replace("-", "").Replace("(", "").Replace(")", "").Replace("'", "''") + "' ";
            }
            if (codeDossier != "")
            {
                // Here codeDossier holds the displayed code and is compared with
                // CodeClientAffiche, not with CodeDossier.
                selectString += " AND CodeClientAffiche = '" + EscapeQuotes(codeDossier) + "'";
            }
            selectString += " Order By Nom, Prenom, DateNaissance, CodeDossier";
            DataSet resultat = (DataSet)dbTool.executeQuery(selectString, KOfQ.Query);
            return resultat;
        }

        /// <summary>
        /// méthode de selection de tout les client
        /// </summary>
        /// <returns>un dataset avec la liste des client</returns>
        public DataSet SelectAllClient()
        {
            // Lists every client except codeDossier 0, with display labels. There is no comment
            // join, so clients without a comment row are included.
            string selectString = "SELECT Nom, Prenom Prénom, DateNaissance 'Date de Naissance', TelephoneResidence 'Téléphone', codeClientAffiche 'Dossier'  FROM Client  Where Not codeDossier = 0  Order By Nom, Prenom, DateNaissance, CodeDossier";
			DataSet resultat = (DataSet)dbTool.executeQuery(selectString, KOfQ.Query);
            return resultat;
        }

        /// <summary>
        /// fonction indiquant si un client est lier à au moin une question
        /// </summary>
        /// <param name="codeClient">le code du client à vérifier</param>
        /// <returns>true si client lier à au moin une question</returns>
        public bool SelectClientIsLinkedToQuestion(int codeClient)
        {
            // TOP 1 is enough because only existence matters. The result is true when the reponse
            // table holds any row for this client.
            string selectString = "Select TOP 1 CodeDossier From reponse Where CodeDossier = '" + codeClient.ToString() + "'";
            DataSet resultat = (DataSet)dbTool.executeQuery(selectString, KOfQ.Query);
            return (resultat.Tables[0].Rows.Count > 0);
        }

        /// <summary>
        /// méthode d'insertion du client dans la base de donnée
        /// </summary>
        /// <param name="codeDossier">le code du dossier</param>
        /// <param name="lastName">le dernier nom</param>
        /// <param name="firstName">le prénom</param>
        /// <param name="gender">le sexe</param>
        /// <param name="birthDate">la date de naissance</param>
        /// <param name="address">l'adresse</param>
        /// <param name="city">la ville</param>
        /// <param name="country">le pays</param>
        /// <param name="province">la province</param>
        /// <param name="postalCode">le code postal</param>
        /// <param name="homePhone">le téléphone maison</param>
        /// <param name="pagetPhone">le téléavertisseur</param>
        /// <param name="cellPhone">le cellulaire</param>
        /// <param name="officePhone">le téléphone du bureau</param>
        /// <param name="reference">la référence</param>
        /// <param name="isPaid">est payé</param>
        /// <param name="openingAccountDate">date d'ouverture du dossier</param>
        /// <param name="lastVisitDate">date de la dernière visite</param>
        /// <param name="comment">le code du commentaire</param>
        /// <param name="codeClientAffiche"></param>
        /// <param name="otherRegion"></param>
        public void InsertClient(int codeDossier, string lastName, string firstName, string gender, DateTime birthDate,
									string address, string city, string country, string province, string postalCode, 
									string homePhone, string pagetPhone, string cellPhone, string officePhone, string reference, 
									bool isPaid, DateTime openingAccountDate, DateTime lastVisitDate, int comment, string codeClientAffiche, 
									string otherRegion)
        {
            // For CA and US, ReArrangeText strips separators from the postal code and phone
            // numbers and uppercases their letters. For other countries the text stays as typed.
            postalCode = ReArrangeText(postalCode,country);
            homePhone = ReArrangeText(homePhone, country);
            pagetPhone = ReArrangeText(pagetPhone, country);
            cellPhone = ReArrangeText(cellPhone, country);
            officePhone = ReArrangeText(officePhone, country);

            // This local list has 21 columns and, unlike titresColonne, no Commentaire column. Its
            // order must match listeValeursColonnes position by position.
            string titreColonne = "CodeDossier,"+
								  "Nom,Prenom,Sexe,DateNaissance,Adresse,Ville,"+
								  "CodePays,CodeProvince,CodePostal,TelephoneResidence,"+
								  "TelephoneTeleavertisseur,TelephoneCellulaire,"+
								  "TelephoneBureau,Reference,EstPaye,"+
								  "DateOuvertureDossier,DateDerniereVisite,CodeCommentaire,CodeClientAffiche, RegionAutre";
            string insertString = "Insert Into Client (" + titreColonne + ") Values (";
            // Values are boxed in column order, and each element's runtime type decides how the
            // loop writes it.
            object[] listeValeursColonnes = new object[21] { codeDossier, lastName, firstName, gender, birthDate, 
															 address, city, country, province, postalCode, 
															 homePhone, pagetPhone, cellPhone, officePhone, reference, 
															 isPaid, openingAccountDate, lastVisitDate, comment, codeClientAffiche, otherRegion};

			for(int indexListeValeursColonnes = 0; indexListeValeursColonnes < listeValeursColonnes.Length; indexListeValeursColonnes++)
			{
				// A DateTime left at its default value is written as NULL, so an unset birth,
				// opening or last-visit date stays empty in the table.
				if(listeValeursColonnes[indexListeValeursColonnes].GetType() == new DateTime().GetType() && (DateTime)listeValeursColonnes[indexListeValeursColonnes] == new DateTime())
				{
					insertString += "NULL";
				}
				else if(listeValeursColonnes[indexListeValeursColonnes].GetType() == new DateTime().GetType() && (DateTime)listeValeursColonnes[indexListeValeursColonnes] != new DateTime())
				{
					// Any other DateTime goes through Format.FormatDate and is placed inside
					// quotes.
					insertString += "'" + Format.FormatDate((DateTime)listeValeursColonnes[indexListeValeursColonnes]) + "'";
				}
				else
				{
					// Every other value is quoted through ToString and quote doubling. Empty text
					// becomes a single-space placeholder, which the Replace after the loop turns
					// into NULL.
					insertString += "'" + ((listeValeursColonnes[indexListeValeursColonnes].ToString() == "" || listeValeursColonnes[indexListeValeursColonnes] == null)? " ": EscapeQuotes(listeValeursColonnes[indexListeValeursColonnes].ToString())) + "'";
				}
				// No separator follows the last value, so the closing parenthesis comes directly
				// after it.
				if(indexListeValeursColonnes != listeValeursColonnes.Length-1)
				{
					insertString += ", ";
				}
			}

			insertString += ")";

			// These replacements run over the whole statement: ' ' becomes null, and a bool's
			// ToString text True or False becomes 1 or 0, so isPaid true goes from 'True' to '1'.
			// A value that was itself exactly one space also becomes NULL.
			insertString = insertString.Replace("' '","null");
			insertString = insertString.Replace("'True'","'1'");
			insertString = insertString.Replace("'False'","'0'");

			dbTool.executeQuery(insertString, KOfQ.Query);

			// Removes the code just used from the free pool that DeleteClient fills, so
			// GetFreeClientCode does not hand it out again.
			insertString = " DELETE FROM CodeDossierLibre WHERE codeClientAffiche = " + codeDossier.ToString();
			dbTool.executeQuery(insertString, KOfQ.Query);
        }
        /// <summary>
        /// méthode de modification du client dans la base de données
        /// </summary>
        /// <param name="codeDossier">le code du dossier</param>
        /// <param name="lastName">le dernier nom</param>
        /// <param name="firstName">le prénom</param>
        /// <param name="gender">le sexe</param>
        /// <param name="birthDate">la date de naissance</param>
        /// <param name="address">l'adresse</param>
        /// <param name="city">la ville</param>
        /// <param name="country">le pays</param>
        /// <param name="province">la province</param>
        /// <param name="postalCode">le code postal</param>
        /// <param name="homePhone">le téléphone maison</param>
        /// <param name="pagetPhone">le téléavertisseur</param>
        /// <param name="cellPhone">le cellulaire</param>
        /// <param name="officePhone">le téléphone au bureau</param>
        /// <param name="reference">la référence</param>
        /// <param name="isPaid">est payé</param>
        /// <param name="openingAccountDate">date d'ouverture du dossier</param>
        /// <param name="lastVisitDate">date de la dernière visite</param>
        /// <param name="codeComment">le code du commentaire</param>
        /// <param name="codeClientAffiche"></param>
        /// <param name="otherRegion"></param>
        public void UpdateClient(int codeDossier, string lastName, string firstName, string gender, DateTime birthDate,
									string address, string city, string country, string province, string postalCode,
									string homePhone, string pagetPhone, string cellPhone, string officePhone, string reference, 
									bool isPaid, DateTime openingAccountDate, DateTime lastVisitDate, int codeComment, string codeClientAffiche, 
									string otherRegion)
        {
			// A seven-character postal code such as H2X 1Y4 loses its spaces and is cut to six
			// characters, giving H2X1Y4. Substring throws if fewer than six non-space characters
			// remain. Postal codes of other lengths go straight to ReArrangeText.
			if(postalCode.Length == 7)
			{
				postalCode = ReArrangeText(postalCode.Replace(" ","").Substring(0,6),country);
			}
			else
			{
				postalCode = ReArrangeText(postalCode,country);
			}
			homePhone = ReArrangeText(homePhone,country);
            pagetPhone = ReArrangeText(pagetPhone, country);
			cellPhone = ReArrangeText(cellPhone, country);
			officePhone = ReArrangeText(officePhone, country);
			
			string updateString = "Update Client Set ";
			
			char[] splitter = {','};
			// Splitting titresColonne on commas gives one column name per position, leading spaces
			// included. The values array below must follow the same order, and the 22nd entry,
			// Commentaire, is never reached.
			String[] titreColonneArray = titresColonne.Split(splitter);
			
			object[] listeValeursColonnes = new object[21] {codeDossier, lastName, firstName, gender, birthDate, 
														    address, city,country, province, postalCode,
															homePhone, pagetPhone, cellPhone, officePhone, 
															reference, isPaid, openingAccountDate, lastVisitDate,
															codeComment, codeClientAffiche, otherRegion};
			
			// Starting at index 1 leaves CodeDossier out of the Set list; it is used only in the
			// Where clause below.
			for(int indexListeValeursColonnes = 1; indexListeValeursColonnes < listeValeursColonnes.Length; indexListeValeursColonnes++)
			{

				if(listeValeursColonnes[indexListeValeursColonnes].GetType() == new DateTime().GetType() && (DateTime)listeValeursColonnes[indexListeValeursColonnes] == new DateTime())
				{
					// Default dates are set to NULL, following the same rule as InsertClient.
					updateString += titreColonneArray[indexListeValeursColonnes] + " = NULL";
				}
                else if (listeValeursColonnes[indexListeValeursColonnes].GetType() == new DateTime().GetType() && (DateTime)listeValeursColonnes[indexListeValeursColonnes] != new DateTime())
				{
					updateString += titreColonneArray[indexListeValeursColonnes] + " = '" + Format.FormatDate((DateTime)listeValeursColonnes[indexListeValeursColonnes]) + "'";
				}
				else
				{
					// Text and numbers are quoted as in InsertClient, and empty text gets the
					// single-space placeholder that is later turned into null.
					updateString += titreColonneArray[indexListeValeursColonnes] + " = '" + ((listeValeursColonnes[indexListeValeursColonnes].ToString() == "" || listeValeursColonnes[indexListeValeursColonnes] == null)? " ": EscapeQuotes(listeValeursColonnes[indexListeValeursColonnes].ToString())) + "'";
				}
				if(indexListeValeursColonnes != listeValeursColonnes.Length-1)
				{
					updateString += ", ";
				}
			}
			// Entry 0 is CodeDossier, so the statement targets the client by its internal code;
			// code 12 gives Where CodeDossier = '12'.
			updateString += " where " + titreColonneArray[0] + " = '" + listeValeursColonnes[0] + "'";


			// Applies the same post-processing as InsertClient: placeholders become null, and True
			// or False become 1 or 0.
			updateString = updateString.Replace("' '","null");
			updateString = updateString.Replace("'True'","'1'");
			updateString = updateString.Replace("'False'","'0'");

			dbTool.executeQuery(updateString,KOfQ.Query);
        }
        /// <summary>
        /// méthode de suppression du client dans la base de donnée
        /// </summary>
        /// <param name="codeClient">le code du client à supprimé</param>
        public void DeleteClient(int codeClient)
        {
			// The selected value is used only to test that the client exists, and nothing happens
			// for an unknown code.
			DataSet resultat = (DataSet)dbTool.executeQuery("Select codeClientAffiche From Client where CodeDossier = '" + codeClient + "'",KOfQ.Query);

			if( resultat.Tables[0].Rows.Count > 0 )
			{
				// The client's appointment and answer rows are deleted before the client row
				// itself.
				string deleteString = "Delete From RendezVous Where CodeDossier = '" + codeClient + "'";
				dbTool.executeQuery(deleteString, KOfQ.Query);

				deleteString = "Delete From Reponse Where CodeDossier = " + codeClient;
				dbTool.executeQuery(deleteString, KOfQ.Query);

				deleteString = "Delete From Client Where CodeDossier = '" + codeClient + "'";
				dbTool.executeQuery(deleteString, KOfQ.Query);

				// Adds the internal code, not the codeClientAffiche just read, to CodeDossierLibre
				// so that a later GetFreeClientCode can reuse it.
				deleteString = "Insert Into CodeDossierLibre Values(" + codeClient.ToString() + ")";
				dbTool.executeQuery(deleteString, KOfQ.Query);
			}
        }

        /// <summary>
        /// Méthode pour avoir le prochain code dossier libre
        /// </summary>
        /// <returns>Le prochain code dossier libre</returns>
        public int GetFreeClientCodeAffiche()
        {
            // Min without Group By always returns one row, which is NULL when the pool is empty;
            // this is why the IsNull test is needed.
            DataSet resultat = (DataSet)dbTool.executeQuery("Select Min(CodeClientAffiche) From CodeDossierLibre",KOfQ.Query);

            if( resultat.Tables[0].Rows.Count == 0 || resultat.Tables[0].Rows[0].IsNull(0))
            {
                // When the pool is empty, takes the largest CodeClientAffiche among the codes that
                // start with a digit. For example, codes 7, 12 and A3 give 12, so 13 is returned.
                resultat = (DataSet)dbTool.executeQuery("Select Max(convert(int,CodeClientAffiche)) From Client where substring(CodeClientAffiche,1,1) in ('1','2','3','4','5','6','7','8','9','0')",KOfQ.Query);
                if( resultat.Tables[0].Rows.Count == 0 || resultat.Tables[0].Rows[0].IsNull(0))
                {
                    // If no code starts with a digit, numbering starts at 1.
                    return 1;
                }
                else
                {
                    return Convert.ToInt32(resultat.Tables[0].Rows[0][0]) + 1;
                }
            }
            else
            {
                // A pooled code is returned without being removed from CodeDossierLibre.
                return Convert.ToInt32(resultat.Tables[0].Rows[0][0]);
            }
        }

        /// <summary>
        /// méthode pour avoir le prochain code dossier libre
        /// </summary>
        /// <returns>le prochain code dossier libre</returns>
        public int GetFreeClientCode()
        {
        
            // Using the smallest pooled code first fills the gaps left by deleted clients before
            // numbering goes past the highest code.
            DataSet resultat = (DataSet)dbTool.executeQuery("Select TOP 1 CodeClientAffiche From CodeDossierLibre ORDER BY CodeClientAffiche", KOfQ.Query);
            if ((resultat.Tables.Count == 0) || resultat.Tables[0].Rows.Count == 0 || resultat.Tables[0].Rows[0].IsNull(0))
            {
                // When the pool is empty, the next code is one past the highest CodeDossier, so an
                // empty Client table gives 1.
                return this.SelectMaxClient() + 1;
            }
            else
            {
                return Convert.ToInt32(resultat.Tables[0].Rows[0][0]);
            }
        }
        /// <summary>
        /// méthode pour avoir le code max de client
        /// </summary>
        /// <returns>le code max de client</returns>
        public int SelectMaxClient()
        {
            DataSet resultat = (DataSet)dbTool.executeQuery("Select TOP 1 CodeDossier From Client ORDER BY CodeDossier DESC", KOfQ.Query);
			// If there is no table or no row, the result is 0.
			return ( resultat.Tables.Count == 0 || resultat.Tables[0].Rows.Count == 0)? 0: Convert.ToInt32(resultat.Tables[0].Rows[0][0]);
        }

		//vérifie si le client a un rendez-vous avant de supprimer le client
		public bool CheckClientToDelete(int codeClient)
		{
			DataSet resultat;
			// Any appointment row for the client makes the result false.
			resultat = (DataSet)dbTool.executeQuery("Select TOP 1 codeDossier From RendezVous where CodeDossier = '"+codeClient+"'",KOfQ.Query);
			if((resultat.Tables.Count>0) && (resultat.Tables[0].Rows.Count>0))
			{
				return false;
			}
			else
			{
				// Only RendezVous is checked here; rows in Reponse do not change this result.
				return true;
			}
		}

		//vérifie si le code dossier saisi est déjà dans la base ou non avant d'ajouter le client
		public bool CheckCodeClientAffiche(string codeClientAffiche)
		{
			string selectString = "Select CodeClientAffiche from Client where CodeClientAffiche = '" + EscapeQuotes(codeClientAffiche) + "'";
			dbTool.executeQuery(selectString, KOfQ.Query);
			DataSet resultat = (DataSet)dbTool.executeQuery(selectString, KOfQ.Query);
			// True means the displayed code is not yet used by any client.
			return (resultat.Tables[0].Rows.Count == 0);
		}

		//vérifie si la chaine passé en paramètre est un INTEGER
		public bool IsNumeric(string intToValidate)
		{
			bool isNumeric = true;
			try 
			{
				// Trim allows surrounding blanks, so " 42 " counts as numeric. Decimals, text,
				// values outside the Int32 range and null all end in the catch and give false.
				Int32.Parse(intToValidate.Trim());
			}
			catch
			{
				isNumeric = false;
			}

			return isNumeric;
		}

		//méthode pour formatter le code postal, numéro de téléavertisseur, numéro de téléphone (pagt, teleaver), dans le cas du Canada ou USA
		public string ReArrangeText(string toModifiate, string countryCode)
		{
			// The country code is compared exactly, so a lowercase ca leaves the text untouched.
			if(countryCode == "CA" || countryCode == "US")
			{
				string returnString = "";
				for(int incr = 0; incr < toModifiate.Length; incr ++)
				{
					// Spaces, dashes and parentheses are dropped, while dots and all other
					// characters are kept.
					if( (toModifiate[incr] != ' ') 
						&& (toModifiate[incr] != '-')
						&& (toModifiate[incr] != '(')
						&& (toModifiate[incr] != ')') )
					{
						if(Char.IsLetter(toModifiate[incr]))
						{
							// Letters are uppercased, so h2x 1y4 becomes H2X1Y4 and (514) 555-1234
							// becomes 5145551234.
							returnString += toModifiate[incr].ToString().ToUpper();
						}
						else
						{
							returnString += toModifiate[incr].ToString();
						}
					}
				}
				return returnString;
			}
			else
			{
				return toModifiate;
			}
		}        
        #endregion
	}
}
