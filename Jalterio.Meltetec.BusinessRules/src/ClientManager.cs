/*
 * Converts client rows from the data layer into Client objects and forwards searches, checks and
 * writes to it. Full records are mapped column by column with fallbacks of null for strings, false
 * for the paid flag and DateTime's default for dates. Every mapped client gets a Comment object
 * even when the row has no comment. Inserts and updates push all Client fields to the data layer
 * and then reread the row through GetClient2, so the caller receives the stored state.
 * ReArrangeClient produces a copy with apostrophes doubled, and GetSmallClientByDataRow maps rows
 * whose columns carry a client prefix.
 */
using System;
using System.Collections;
using System.Data;

namespace Jalterio.Meltetec.BusinessRules
{
	/// <summary>
	/// Summary description for ClientManager.
	/// </summary>
	public class ClientManager
	{
		/// <summary>
		/// Shared by every instance and by the static methods; all client queries and writes pass
		/// through it.
		/// </summary>
		private static DataAccess.Client dataClient = new Jalterio.Meltetec.DataAccess.Client();
		/// <summary>
		/// Holds the last result of GetClient on this instance; each call replaces it.
		/// </summary>
		private DataSet client = new DataSet();
		/// <summary>
		/// Rows of the last GetClient result that matched the requested code; each call replaces
		/// them.
		/// </summary>
		private DataRow[] Rows;

		public ClientManager()
		{
		} 

		/// <summary>
		/// Get a client by a client code.
		/// </summary>
		/// <param name="codeDossier">The client code.</param>
		/// <returns>The client.</returns>
		public Client GetClient(int codeDossier)
		{
			// Codes below 1 return null without querying, so 0 and negative codes never reach the
			// database.
			if (codeDossier<1)
				return null;
			else
			{
				client = dataClient.SelectClient(codeDossier);
				// Filters the returned table again on CodeDossier, so rows with other codes are
				// ignored; if none remain, the result is null.
				Rows = client.Tables[0].Select("CodeDossier = " + Convert.ToInt32(codeDossier));
				if (Rows.Length == 0) return null;
				// Built even when the row has no comment, with code 0 and null text, so
				// Client.Comment is never null for clients read here.
				Comment comment = new Comment(
					!Rows[0].IsNull("CodeCommentaire")?(int)Rows[0]["CodeCommentaire"]:0,
					!Rows[0].IsNull("Commentaire")?(string)Rows[0]["Commentaire"]:null);
				// Only the first matching row is used. EstPaye is cast straight to bool here, so
				// the column must hold a boolean; GetClient2 uses Convert.ToBoolean instead, which
				// also accepts numeric values.
				return new Client((int)Rows[0]["CodeDossier"],
					!Rows[0].IsNull("Nom")?(string)Rows[0]["Nom"] : null,
					!Rows[0].IsNull("Prenom") ? (string)Rows[0]["Prenom"] : null,
					!Rows[0].IsNull("Sexe") ? (string)Rows[0]["Sexe"] : null,
					!Rows[0].IsNull("DateNaissance") ?(System.DateTime)Rows[0]["DateNaissance"] : new DateTime(),
					!Rows[0].IsNull("Adresse") ? (string)Rows[0]["Adresse"] : null,
					!Rows[0].IsNull("Ville") ? (string)Rows[0]["Ville"] : null,
					!Rows[0].IsNull("CodePays") ? (string)Rows[0]["CodePays"] : null,
					!Rows[0].IsNull("CodeProvince") ? (string)Rows[0]["CodeProvince"] : null,
					!Rows[0].IsNull("CodePostal") ? (string)Rows[0]["CodePostal"] : null,
					!Rows[0].IsNull("TelephoneResidence") ? (string)Rows[0]["TelephoneResidence"] : null,
					!Rows[0].IsNull("TelephoneTeleavertisseur") ? (string)Rows[0]["TelephoneTeleavertisseur"] : null,
					!Rows[0].IsNull("TelephoneCellulaire") ? (string)Rows[0]["TelephoneCellulaire"] : null,
					!Rows[0].IsNull("TelephoneBureau") ? (string)Rows[0]["TelephoneBureau"] : null,
					!Rows[0].IsNull("Reference") ? (string)Rows[0]["Reference"] : null,
					!Rows[0].IsNull("EstPaye") ? (bool)Rows[0]["EstPaye"] : false,
					!Rows[0].IsNull("DateOuvertureDossier") ? (System.DateTime)Rows[0]["DateOuvertureDossier"] : new DateTime(),
					!Rows[0].IsNull("DateDerniereVisite") ? (System.DateTime)Rows[0]["DateDerniereVisite"] : new DateTime(),
					comment,
					!Rows[0].IsNull("codeClientAffiche") ? (string)Rows[0]["codeClientAffiche"] : null,
					!Rows[0].IsNull("RegionAutre") ? (string)Rows[0]["RegionAutre"] : null
					);
			}
		}

		
		/// <summary>
		/// Get a client by a client code.
		/// </summary>
		/// <param name="codeDossier">The client code.</param>
		/// <returns>The client.</returns>
		public static Client GetClient2(int codeDossier)
		{
			if (codeDossier<1)
				return null;
			else
			{
				// Static and without the second filter: the first row of the table is taken as the
				// client, and an empty table gives null. AddClient and EditClient use it to reread
				// what they wrote.
				DataSet dataSet=dataClient.SelectClient(codeDossier);
				if (dataSet.Tables[0].Rows.Count==0)
					return null;

				Comment comment = new Comment(
					!dataSet.Tables[0].Rows[0].IsNull("CodeCommentaire")?(int)dataSet.Tables[0].Rows[0]["CodeCommentaire"]:0,
					!dataSet.Tables[0].Rows[0].IsNull("Commentaire")?(string)dataSet.Tables[0].Rows[0]["Commentaire"]:null);
				return new Client((int)dataSet.Tables[0].Rows[0]["CodeDossier"],
					!dataSet.Tables[0].Rows[0].IsNull("Nom")?(string)dataSet.Tables[0].Rows[0]["Nom"] : null,
					!dataSet.Tables[0].Rows[0].IsNull("Prenom") ? (string)dataSet.Tables[0].Rows[0]["Prenom"] : null,
					!dataSet.Tables[0].Rows[0].IsNull("Sexe") ? (string)dataSet.Tables[0].Rows[0]["Sexe"] : null,
					!dataSet.Tables[0].Rows[0].IsNull("DateNaissance") ?(System.DateTime)dataSet.Tables[0].Rows[0]["DateNaissance"] : new DateTime(),
					!dataSet.Tables[0].Rows[0].IsNull("Adresse") ? (string)dataSet.Tables[0].Rows[0]["Adresse"] : null,
					!dataSet.Tables[0].Rows[0].IsNull("Ville") ? (string)dataSet.Tables[0].Rows[0]["Ville"] : null,
					!dataSet.Tables[0].Rows[0].IsNull("CodePays") ? (string)dataSet.Tables[0].Rows[0]["CodePays"] : null,
					!dataSet.Tables[0].Rows[0].IsNull("CodeProvince") ? (string)dataSet.Tables[0].Rows[0]["CodeProvince"] : null,
					!dataSet.Tables[0].Rows[0].IsNull("CodePostal") ? (string)dataSet.Tables[0].Rows[0]["CodePostal"] : null,
					!dataSet.Tables[0].Rows[0].IsNull("TelephoneResidence") ? (string)dataSet.Tables[0].Rows[0]["TelephoneResidence"] : null,
					!dataSet.Tables[0].Rows[0].IsNull("TelephoneTeleavertisseur") ? (string)dataSet.Tables[0].Rows[0]["TelephoneTeleavertisseur"] : null,
					!dataSet.Tables[0].Rows[0].IsNull("TelephoneCellulaire") ? (string)dataSet.Tables[0].Rows[0]["TelephoneCellulaire"] : null,
					!dataSet.Tables[0].Rows[0].IsNull("TelephoneBureau") ? (string)dataSet.Tables[0].Rows[0]["TelephoneBureau"] : null,
					!dataSet.Tables[0].Rows[0].IsNull("Reference") ? (string)dataSet.Tables[0].Rows[0]["Reference"] : null,
					!dataSet.Tables[0].Rows[0].IsNull("EstPaye") ? Convert.ToBoolean(dataSet.Tables[0].Rows[0]["EstPaye"]) : false,
					!dataSet.Tables[0].Rows[0].IsNull("DateOuvertureDossier") ? (System.DateTime)dataSet.Tables[0].Rows[0]["DateOuvertureDossier"] : new DateTime(),
					!dataSet.Tables[0].Rows[0].IsNull("DateDerniereVisite") ? (System.DateTime)dataSet.Tables[0].Rows[0]["DateDerniereVisite"] : new DateTime(),
					comment,
					!dataSet.Tables[0].Rows[0].IsNull("codeClientAffiche") ? (string)dataSet.Tables[0].Rows[0]["codeClientAffiche"] : null,
					!dataSet.Tables[0].Rows[0].IsNull("RegionAutre") ? (string)dataSet.Tables[0].Rows[0]["RegionAutre"] : null
					);
			}
		}
		/// <summary>
			/// Get all client
			/// </summary>
		/// <returns>client dataSet</returns> 
		public static DataSet GetAllClients()
		{
			// Returns the raw DataSet unmapped.
			return dataClient.SelectAllClient();
		}
		/// <summary>
		/// Search client
		/// </summary>
		/// <param name="firstName">first name</param> 
		/// <param name="lastName">last name</param> 
		/// <param name="top">"top" specified in sql query</param> 
		/// <returns>arraylist of client</returns>
		public static ArrayList SearchClient(string firstName, string lastName, int top)
		{
		
			// firstName, lastName and top go to the query unchanged; matching is done there.
			DataSet dataSet = dataClient.SelectClient(firstName, lastName, top);
			// Starts with capacity 1 and grows as rows are added; no rows give an empty list, not
			// null.
			ArrayList listClient = new ArrayList(1);
			Client Client;
			Comment comment;
			foreach(DataRow row in dataSet.Tables[0].Rows)
			{
				// A new Comment for each row, with code 0 and null text when the row has none.
				comment = new Comment(
					!row.IsNull("CodeCommentaire")?(int)row["CodeCommentaire"]:0,
					!row.IsNull("Commentaire")?(string)row["Commentaire"]:null);
				// Same column mapping as GetClient, including the direct bool cast of EstPaye.
				Client = new Client((int)row["CodeDossier"],
					!row.IsNull("Nom")?(string)row["Nom"] : null,
					!row.IsNull("Prenom") ? (string)row["Prenom"] : null,
					!row.IsNull("Sexe") ? (string)row["Sexe"] : null,
					!row.IsNull("DateNaissance") ?(System.DateTime)row["DateNaissance"] : new DateTime(),
					!row.IsNull("Adresse") ? (string)row["Adresse"] : null,
					!row.IsNull("Ville") ? (string)row["Ville"] : null,
					!row.IsNull("CodePays") ? (string)row["CodePays"] : null,
					!row.IsNull("CodeProvince") ? (string)row["CodeProvince"] : null,
					!row.IsNull("CodePostal") ? (string)row["CodePostal"] : null,
					!row.IsNull("TelephoneResidence") ? (string)row["TelephoneResidence"] : null,
					!row.IsNull("TelephoneTeleavertisseur") ? (string)row["TelephoneTeleavertisseur"] : null,
					!row.IsNull("TelephoneCellulaire") ? (string)row["TelephoneCellulaire"] : null,
					!row.IsNull("TelephoneBureau") ? (string)row["TelephoneBureau"] : null,
					!row.IsNull("Reference") ? (string)row["Reference"] : null,
					!row.IsNull("EstPaye") ? (bool)row["EstPaye"] : false,
					!row.IsNull("DateOuvertureDossier") ? (System.DateTime)row["DateOuvertureDossier"] : new DateTime(),
					!row.IsNull("DateDerniereVisite") ? (System.DateTime)row["DateDerniereVisite"] : new DateTime(),
					comment,
					!row.IsNull("codeClientAffiche") ? (string)row["codeClientAffiche"] : null,
					!row.IsNull("RegionAutre") ? (string)row["RegionAutre"] : null
					);
				listClient.Add(Client);
			}
			return listClient;
		}

		/// <summary>
		/// Search client (title, lastform, firstform, telephone, birthdate, codecient, top)
		/// </summary>
		/// <param name="firstName">first name</param> 
		/// <param name="lastName">last name</param> 
		/// <param name="phoneNumber">Phone number</param> 
		/// <param name="birthDate">top</param> 
		/// <param name="codeDossier">codeDossier</param> 
		/// <param name="top">"top" specified in sql query</param> 
		/// <returns>arraylist of client</returns>
		public static DataSet SearchClientToDataSet(string firstName, string lastName, string phoneNumber, DateTime birthDate, string codeDossier, int top)
		{
			// Returns the raw DataSet; all filtering, including how empty arguments are handled,
			// happens in the query.
			return dataClient.SelectClientPersonnalized(firstName, lastName, phoneNumber, birthDate, codeDossier, top);
		}

		/// <summary>
		/// Validate whether client can be delete or not
		/// </summary>
		/// <param name="codeClient">code client</param> 
		/// <returns>yes or no</returns>
		public static bool VérifyClientToDelete(int codeClient)
		{
			// Negates the data layer's link check, so true means no link to a question was found.
			return !dataClient.SelectClientIsLinkedToQuestion(codeClient);
		}

		/// <summary>
		/// Add client
		/// </summary> 
		/// <param name="clientTmp">client tmp</param>
		/// <returns>client selected</returns>
		public static Client AddClient(Client clientTmp)
		{

			Client client = clientTmp;
			// The key comes from the data layer; any CodeClient already set on clientTmp is
			// ignored.
			int freeClientCode = dataClient.GetFreeClientCode();
			// A null Comment is written as code 0. An empty display code is replaced by the new
			// key as text, so key 42 gives "42". A null display code is not equal to "" and is
			// passed on as null.
			dataClient.InsertClient(
				freeClientCode,
				client.LastName,
				client.FirstName,
				client.Gender,
				client.BirthDate,
				client.Address,
				client.City,
				client.Country,
				client.Province,
				client.PostalCode,
				client.HomePhone,
				client.PagetPhone,
				client.CellPhone,
				client.OfficePhone,
				client.Reference,
				client.IsPaid,
				client.OpeningAccountDate,
				client.LastVisitDate,
				client.Comment==null?0:client.Comment.CodeComment,
				client.CodeClientAffiche==""?freeClientCode.ToString():client.CodeClientAffiche,
				client.OtherRegion
				);
			// Reread so the returned Client reflects the stored row, including the display code
			// chosen above.
			return Jalterio.Meltetec.BusinessRules.ClientManager.GetClient2(freeClientCode);
		}
		/// <summary>
		/// Edit client
		/// </summary> 
		/// <param name="clientTmp">client tmp</param>
		/// <returns>client selected</returns>
		public static Client EditClient(Client clientTmp)
		{

			Client client = clientTmp;
			// The row is chosen by client.CodeClient. Unlike AddClient, Comment is dereferenced
			// directly, so it must not be null. The display code is written as given, with no
			// replacement of an empty string.
			dataClient.UpdateClient(client.CodeClient,
				client.LastName,
				client.FirstName,
				client.Gender,
				client.BirthDate,
				client.Address,
				client.City,
				client.Country,
				client.Province,
				client.PostalCode,
				client.HomePhone,
				client.PagetPhone,
				client.CellPhone,
				client.OfficePhone,
				client.Reference,
				client.IsPaid,
				client.OpeningAccountDate,
				client.LastVisitDate,
				client.Comment.CodeComment,
				client.CodeClientAffiche,
				client.OtherRegion
				);
			// Returns the row as stored after the update, or null if the code is below 1 or no row
			// exists.
			return Jalterio.Meltetec.BusinessRules.ClientManager.GetClient2(client.CodeClient);
		}
		/// <summary>
		/// Delete client
		/// </summary> 
		/// <param name="codeClient">code client</param>
		public static void DeleteClient(int codeClient)
		{

			// Deletes directly; neither VérifyClientToDelete nor CheckClientToDelete is called
			// here.
			dataClient.DeleteClient(codeClient);
		}
		/// <summary>
		/// To validate client to delete
		/// </summary> 
		/// <param name="codeClient">code client</param>
		public static bool CheckClientToDelete(int codeClient)
		{

			// The result comes straight from the data layer.
			return dataClient.CheckClientToDelete(codeClient);
		}
		/// <summary>
		/// To get free code client affiche
		/// </summary> 
		public static int GetFreeClientCodeAffiche()
		{
			return dataClient.GetFreeClientCodeAffiche();
		}
		/// <summary>
		/// To check code client affiche
		/// </summary> 
		/// <param name="codeClientAffiche">code client affiche</param>
		public static bool CheckCodeClientAffiche(string codeClientAffiche)
		{
			// The result comes straight from the data layer; the code is passed as given.
			return dataClient.CheckCodeClientAffiche(codeClientAffiche);
		}
		/// <summary>
		/// Re-arrange client code to handle single quote
		/// </summary> 
		/// <param name="client">client</param>
		/// <returns>client</returns>
		public static Client ReArrangeClient(Client client)
		{
			// Returns a new Client with each apostrophe doubled in the text fields, so l'Eglise
			// becomes l''Eglise. Replace is called on every string except CodeClientAffiche, so
			// all of them must be non-null or a NullReferenceException is thrown.
			// CodeClientAffiche, the dates, the paid flag and the same Comment reference are
			// carried over unchanged.
			return new Client(
				client.CodeClient,
				client.LastName.Replace("'","''"),
				client.FirstName.Replace("'","''"),
				client.Gender.Replace("'","''"),
				client.BirthDate,
				client.Address.Replace("'","''"),
				client.City.Replace("'","''"),
				client.Country.Replace("'","''"),
				client.Province.Replace("'","''"),
				client.PostalCode.Replace("'","''"),
				client.HomePhone.Replace("'","''"),
				client.PagetPhone.Replace("'","''"),
				client.CellPhone.Replace("'","''"),
				client.OfficePhone.Replace("'","''"),
				client.Reference.Replace("'","''"),
				client.IsPaid,
				client.OpeningAccountDate,
				client.LastVisitDate,
				client.Comment,
				client.CodeClientAffiche,
				client.OtherRegion.Replace("'","''")
				);
		}

		#region GetSmallClientByDataRow
		/// <summary>
		/// Get a small client an client data row from table "Client" from schema "Pg".
		/// </summary>
		/// <param name="row">Row from table "Client" from schema "Pg".</param>
		/// <returns>Client</returns>
		public static Client GetSmallClientByDataRow(DataRow row)
		{
			// Reads columns prefixed with client and uses the short Client constructor, so only
			// the key, names, birth date, home phone and country are set. The key column is cast
			// without a null check, so a null clientCodeDossier throws InvalidCastException.
			return new Client((int)row["clientCodeDossier"],
				!row.IsNull("clientNom")?(string)row["clientNom"] : null,
				!row.IsNull("clientPrenom") ? (string)row["clientPrenom"] : null,
				!row.IsNull("clientDateNaissance") ?(System.DateTime)row["clientDateNaissance"] : new DateTime(),
				!row.IsNull("clientTelephoneResidence") ? (string)row["clientTelephoneResidence"] : null,
				!row.IsNull("clientCodePays") ? (string)row["clientCodePays"] : null);
		}
		#endregion
	}
}
