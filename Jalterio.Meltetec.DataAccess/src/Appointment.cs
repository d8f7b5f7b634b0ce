/*
 * Builds SQL text for the RendezVous table and runs every statement through one shared DBTool,
 * returning the DataSet for reads and ignoring the result for writes. A single appointment is
 * found by three values together: specialist code, exact DateHeure and EstADeplacer. EstADeplacer
 * is 0 for a normal appointment and a positive number for one flagged to move. Those numbers are
 * counted per specialist and time slot, so several moved entries can share one slot. The marking
 * methods read the normal rows they target, ask selectMaxIsToMove for the highest number used in
 * each slot, and write max + 1 to both RendezVous and Alerte; UpdateAppointmentToUnmove resets
 * such rows to 0. Text values go through CorrectString and dates through Format.FormatDate before
 * being pasted into the SQL.
 */
using System;
using System.Collections;
using System.Data;
using Jalterio.Meltetec.DataAccess.DataManager;

namespace Jalterio.Meltetec.DataAccess
{
    /// <summary>
    /// Classe s'occupant des transactions avec la base de données en ce qui concerne les rendez-vous des spécialistes
    /// </summary>
    public class Appointment
    {
        /// <summary>
        /// Objet servant aux accès à la base de données
        /// </summary>
        private DBTool dbTool = new DBTool();

        /// <summary>
        /// Constructeur de la classe Appointment
        /// </summary>
        public Appointment()
        {

        }

        /// <summary>
        /// Sélectionner et  retourner un DataSet contenant un rendez-vous précis
        /// </summary>
        ///<param name="codeSpecialist">Code du spécialiste pour sélectionner le bon rendez-vous</param> 
        ///<param name="date">Date du rendez-vous pour sélectionner le bon rendez-vous</param> 
        ///<param name="isToMove">Numéro du planning quand un rendez-vous est à déplacer pour sélectionner le bon rendez-vous</param> 
        ///<returns>DataSet</returns>
        public DataSet SelectAppointment(int codeSpecialist, DateTime date, int isToMove)
        {
            // The WHERE clause uses all three key values, so this returns at most the rows sharing
            // that exact key. The result of executeQuery is cast to DataSet, so any other returned
            // type throws InvalidCastException here, as in every method below.
            return (DataSet)dbTool.executeQuery(@" Select CodeSpecialiste, DateHeure, CodeTypeRendezVous, CodeDossier, CodeCommentaire, EstADeplacer, Etat, Description " +
                                                " From RendezVous " +
                                                " Where CodeSpecialiste = " + codeSpecialist + " and DateHeure = '" + Format.FormatDate(date) + "' And EstADeplacer =" + isToMove, KOfQ.DataSetType);
        }

        /// <summary>
        /// Permet de retourner la liste des rendez-vous d'un spécialiste pour une date donnée.
        /// </summary>
        /// <param name="noSpecialist">No du spécialiste dont on veut voir les rendez-vous</param>
        /// <param name="date">Date à laquelle on voit les rendez-vous</param>
        /// <returns>
        /// un DataSet contenant la liste des rendez-vous d'un spécialiste pour une date donnée.
        /// Chaque ligne contien: Code du spécialiste, Dateheure du rendez-vous, CodeTypeRendezVous, EstADeplacer, CodeDossier du client, Code du commentaire de fermeture,
        /// l'état, la description, le commentaire de fermeture, plus la liste des champs de la classe Client (via Client.SmallTitresColonnes), 
        /// plus la liste des champs de la classe TypeRendezVous (via AppointmentType.TitreColonnes).
        /// </returns>
        public DataSet SelectAppointmentList(int noSpecialist, DateTime date)
        {
            //Récupère la première seconde de la journée
            DateTime beginDate = new DateTime(date.Year, date.Month, date.Day);
            //Récupère la dernière seconde de la journée
            DateTime endDate = beginDate.AddDays(1);
            // Whatever the time of day passed in, beginDate is that day at 00:00 and endDate is
            // the same day at 23:59:59.9999999. BETWEEN includes both ends, so every appointment
            // on that calendar day is covered and none from the next day.
            endDate = endDate.AddTicks(-1);

            //Construit le string de la requête.
            string query;
            // The joins are written as WHERE equalities, so they act as inner joins: an
            // appointment with no matching Commentaire, TypeRendezVous or Client row is left out.
            // Client.SmallTitresColonnes and AppointmentType.TitreColonnes are pasted in as raw
            // text, so each must be a valid comma-separated column list with no trailing comma.
            // Rows come back sorted by time.
            query =
                " Select RendezVous.CodeSpecialiste, DateHeure, RendezVous.CodeTypeRendezVous, EstADeplacer, RendezVous.CodeDossier, RendezVous.CodeCommentaire, " +
                " RendezVous.Etat, RendezVous.Description, Commentaire.Commentaire, " +
                Client.SmallTitresColonnes + ", " +
                AppointmentType.TitreColonnes +
                " From RendezVous, Commentaire, TypeRendezVous, Client" +
                " Where DateHeure between '" + Format.FormatDate(beginDate) + "' and '" + Format.FormatDate(endDate) + "' and CodeSpecialiste = " + noSpecialist +
                " and TypeRendezVous.CodeTypeRendezVous = RendezVous.CodeTypeRendezVous and Commentaire.CodeCommentaire = RendezVous.CodeCommentaire and Client.CodeDossier = RendezVous.CodeDossier" +
                " Order By DateHeure";

            //Exécute la requête
            return (DataSet)dbTool.executeQuery(query, KOfQ.DataSetType);
        }

        /// <summary>
        /// Returns display rows with French column aliases for any set of specialists and days.
        /// dates must hold DateTime values and noSpecialists must hold boxed int values, because
        /// the loops below cast each element directly. An empty list adds no filter for that
        /// dimension.
        /// </summary>
        public DataSet SelectAppointmentList(ArrayList noSpecialists, ArrayList dates)
        {
            //Construit le string de la requête.
            string query;
            // CONVERT style 14 gives the time as hh:mi:ss:mmm, and SUBSTRING starting at 0 with
            // length 6 keeps the first five characters. For example, 09:30:00:000 becomes 09:30,
            // so the Heure column shows hours and minutes only.
            query = " SELECT (specialiste.Nom + ', ' + specialiste.Prenom) Spécialiste, " +
                    " DateHeure Date, " +
                    " SUBSTRING(CONVERT(varchar, DateHeure, 14),0,6) Heure," +
                    " rendezvous.description Description," +
                    " rendezvous.Etat Etat, " +
                    " (client.nom + ', ' + client.prenom) Client, " +
                    " client.TelephoneResidence Téléphone," +
                    " client.codeClientAffiche Dossier, " +
                    " typerendezvous.Description 'Type rendez-vous' " +
                    " FROM rendezvous, specialiste, typerendezvous, client " +
                    " WHERE rendezvous.codeSpecialiste = specialiste.codeSpecialiste " +
                    " AND rendezvous.codetyperendezvous = typerendezvous.codetyperendezvous " +
                    " AND rendezvous.codeDossier = client.codeDossier";

            // All the day ranges go into one parenthesised OR group joined to the fixed filter
            // with AND. With two dates the text reads AND ( range1 OR range2 ). If the parentheses
            // were not added, the OR would bind looser than the join conditions and undo them.
            for (int i = 0; i < dates.Count; i++)
            {
                if (i == 0)
                {
                    query += " AND ( ";
                }
                else
                {
                    query += " OR ";
                }

                // Each entry is cut to midnight, so only its calendar day counts and any time part
                // is ignored.
                DateTime beginDate = new DateTime(((DateTime)dates[i]).Year, ((DateTime)dates[i]).Month, ((DateTime)dates[i]).Day);
                DateTime endDate = beginDate.AddDays(1);
                // Same end-of-day bound as in the single-day overload: the same day at 00:00 up to
                // one tick before the next midnight.
                endDate = endDate.AddTicks(-1);
                query += " DateHeure between '" + Format.FormatDate(beginDate) + "' and '" + Format.FormatDate(endDate) + "' ";
                // The closing parenthesis is added only after the last element. With a single
                // date, the opening and closing parts are both added in the same pass.
                if (i == dates.Count - 1)
                {
                    query += " ) ";
                }
            }

            // The specialist filter uses the same open, OR and close pattern. The (int) cast
            // unboxes each element, so an element stored as long, short or string throws
            // InvalidCastException instead of being converted.
            for (int i = 0; i < noSpecialists.Count; i++)
            {
                if (i == 0)
                {
                    query += " AND ( ";
                }
                else
                {
                    query += " OR ";
                }
                query += " specialiste.CodeSpecialiste = " + (int)noSpecialists[i];
                if (i == noSpecialists.Count - 1)
                {
                    query += " ) ";
                }
            }
            // Sorting by specialist name first keeps each specialist's appointments together, in
            // time order; client name breaks ties between rows at the same time.
            query += " ORDER BY specialiste.Nom, specialiste.Prenom, DateHeure, client.nom, client.prenom ";
            
            //Exécute la requête.
            return (DataSet)dbTool.executeQuery(query, KOfQ.DataSetType);
        }


        /// <summary>
        /// Sélectionner et  retourner le nombre total de rendez-vous pour trouver le nombre à afficher dans le combo de la fenêtre Horaire
        /// </summary>
        ///<returns>int</returns>
        public int SelectTotalAppointmentCount()
        {
            // COUNT(*) always returns exactly one row, even when the table is empty, so reading
            // row 0 cannot fail for lack of rows.
            DataSet counter = (DataSet)dbTool.executeQuery("Select Count (*) As NbRendezVous From RendezVous", KOfQ.DataSetType);
            // The value is unboxed straight to int, which matches SQL Server's int result type for
            // COUNT.
            return (int)counter.Tables[0].Rows[0]["NbRendezVous"];
        }

        /// <summary>
        /// Sélectionner et  retourner un DataSet contenant les rendez-vous avec les mêmes critères 
        /// que le prénom et le nom passés en paramètre limités par le nombre top
        /// </summary>
        /// <param name="firstName">Prénom pour sélectionner les rendez-vous</param> 
        /// <param name="lastName">Nom pour sélectionner les rendez-vous</param> 
        /// <param name="top">Nombre de ligne à retourner</param> 
        /// <returns>DataSet</returns>
        public DataSet SelectAppointment(string firstName, string lastName, int top)
        {
            //String contenant le SELECT de base
            string query =
                " Select Top " + top +
                " CodeSpecialiste, DateHeure, CodeTypeRendezVous, Client.CodeDossier, RendezVous.CodeCommentaire, EstADeplacer, Description, Nom," +
                " Prenom From RendezVous, Client " +
                " Where Client.CodeDossier = RendezVous.CodeDossier " +
                " And RendezVous.CodeDossier != 0 " +
                " And EstADeplacer = 0 ";

            //Ajoute la clause AND pour bien lier toutes les clauses entre elles
            if (firstName != "" || lastName != "")
            {
                // The fixed part already ends with EstADeplacer = 0, so it keeps only normal
                // appointments that have a client file (CodeDossier not 0). A first name or a last
                // name therefore needs a leading And. When both names are empty, no name filter is
                // added and the TOP rows of all such appointments come back.
                query += "And ";
            }
            //Si le paramètre est renseigné, ajoute une clause AND pour le prénom
            if (firstName != "")
            {
                // Each replace swaps one listed accented letter for its plain letter, starting
                // from the innermost call, and lower() runs last. Example: Hélène becomes Hélene
                // after è, then Helene after é, then helene. LIKE with a trailing % makes this a
                // prefix match, so the search text hel would match. The search text goes through
                // Format.ReplaceSpecialChar and is compared to this folded value.
                query += "lower(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(Prenom,'è','e'),'é','e'),'ê','e'),'ë','e'),'à','a'),'â','a'),'ç','c'),'ô','o'),'î','i'),'ï','i'),'ù','u'), 'û','u'),'ä','a'),'ö','o'),'ò','o'),'ì','i'),'ü','u')) Like '" + Format.ReplaceSpecialChar(firstName) + "%' ";
                // Adds the joining And only when a last-name clause follows. First name only gives
                // And <prénom clause>; both names give And <prénom clause> And <nom clause>.
                query += lastName == "" ? "" : "And ";
            }
            //Si le paramètre est renseigné, ajoute une clause AND pour le nom
            if (lastName != "")
            {
                // Same folding and prefix match as for the first name, applied to Nom. The ORDER
                // BY below puts the newest appointments first, so TOP keeps the most recent
                // matches.
                query += "lower(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(Nom,'è','e'),'é','e'),'ê','e'),'ë','e'),'à','a'),'â','a'),'ç','c'),'ô','o'),'î','i'),'ï','i'),'ù','u'), 'û','u'),'ä','a'),'ö','o'),'ò','o'),'ì','i'),'ü','u')) Like '" + Format.ReplaceSpecialChar(lastName) + "%' ";
            }
            //Ajoute la clause order by pour trier les rendez-vous
            query += " Order By DateHeure DESC, Nom, Prenom, DateNaissance, Client.CodeDossier ";

            //Exécute la requête.
            return (DataSet)dbTool.executeQuery(query, KOfQ.DataSetType);
        }

        /// <summary>
        /// Sélectionner et retourner un Dataset contenant les rendez-vous à déplacer
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet SelectAppoitmentToMoveForGrid()
        {
            //String contenant le SELECT de base
            string query =
                "Select Client.Nom, Client.Prenom Prénom, Client.DateNaissance 'Date de naissance', Client.TelephoneResidence Téléphone," +
                " TypeRendezVous.Description 'Type rendez-vous', RendezVous.DateHeure Date, RendezVous.DateHeure Heure," +
                " (Specialiste.Nom + ' ' + Specialiste.Prenom) 'Spécialiste', Commentaire " +
                " From RendezVous, Client, TypeRendezVous, Specialiste, Commentaire " +
                " Where Client.CodeDossier = RendezVous.CodeDossier " +
                " And TypeRendezVous.CodeTypeRendezVous = RendezVous.CodeTypeRendezVous " +
                " And Specialiste.CodeSpecialiste = RendezVous.CodeSpecialiste " +
                " And RendezVous.CodeCommentaire = Commentaire.CodeCommentaire " +
                " And Not EstADeplacer = 0 ";

            //Exécute la requête.
            return (DataSet)dbTool.executeQuery(query, KOfQ.DataSetType);
        }

        /// <summary>
        /// Sélectionner et  retourner un DataSet contenant les rendez-vous avec les mêmes critères 
        /// que ceux passés en paramètre limités par le nombre top
        /// </summary>
        /// <param name="firstName">Prénom du client pour sélectionner les rendez-vous</param> 
        /// <param name="lastName">Nom du client pour sélectionner les rendez-vous</param> 
        /// <param name="phoneNumber">Numéro de téléphone du client pour sélectionner les rendez-vous</param> 
        /// <param name="birthDate">Date de naissance du client pour sélectionner les rendez-vous</param> 
        /// <param name="codeDossier">Numéro de Dossier du client pour sélectionner les rendez-vous</param> 
        /// <param name="codeSpecialist">Code du spécialiste pour sélectionner les rendez-vous</param> 
        /// <param name="codeAppType">Code du type de rendez-vous pour sélectionner les rendez-vous</param> 
        /// <param name="beginDate">Date de début du rendez-vous pour sélectionner les rendez-vous</param> 
        /// <param name="endDate">Date de fin du rendez-vous pour sélectionner les rendez-vous</param> 
        /// <param name="needClient">Partie du if sql</param> 
        /// <param name="top">Nombre de ligne à retourner</param> 
        /// <returns>DataSet</returns>
        public DataSet SelectAppointmentPersonnalized(string firstName, string lastName, string phoneNumber, DateTime birthDate, string codeDossier, int codeSpecialist, int codeAppType, DateTime beginDate, DateTime endDate, bool needClient, int top)
        {
            //String contenant le SELECT de base
            string query =
                "Select TOP " + @top + @" Client.CodeDossier, Client.Nom, Client.Prenom Prénom, RendezVous.Description, Client.DateNaissance 'Date de naissance', TypeRendezVous.Description 'Type rendez-vous', RendezVous.DateHeure Date, SUBSTRING(CONVERT(varchar, RendezVous.DateHeure, 14),0,6) Heure, (Specialiste.Nom + ', ' + Specialiste.Prenom) 'Spécialiste', Commentaire, Specialiste.CodeSpecialiste " +
                " From RendezVous, Client, TypeRendezVous, Specialiste, Commentaire " +
                " Where Client.CodeDossier = RendezVous.CodeDossier " +
                " And TypeRendezVous.CodeTypeRendezVous = RendezVous.CodeTypeRendezVous " +
                " And Specialiste.CodeSpecialiste = RendezVous.CodeSpecialiste " +
                " And RendezVous.CodeCommentaire = Commentaire.CodeCommentaire " +
                " And EstADeplacer = 0 " +
                " And Specialiste.EstActif = 1";

            // Ajoute les conditions nécessaires pour la sélection dans la query. Seulement les critères qui sont remplis seront pris en compte.
            DateTime tempDate = new DateTime();
            // Each criterion is added only when its parameter differs from its empty value: "" for
            // text, default(DateTime) for dates and 0 for codes. Any mix of criteria can be
            // combined, all joined with AND on top of the fixed filter. That filter keeps only
            // normal appointments (EstADeplacer 0) of active specialists.
            if (firstName != "")
            {
                // Uses the same accent folding and prefix LIKE as SelectAppointment(string,
                // string, int), here on Client.Prenom.
                query += @" AND lower(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(Client.Prenom,'è','e'),'é','e'),'ê','e'),'ë','e'),'à','a'),'â','a'),'ç','c'),'ô','o'),'î','i'),'ï','i'),'ù','u'), 'û','u'),'ä','a'),'ö','o'),'ò','o'),'ì','i'),'ü','u')) Like '" + Format.ReplaceSpecialChar(firstName) + @"%' ";
            }
            if (lastName != "")
            {
                query += @" AND lower(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(Client.Nom,'è','e'),'é','e'),'ê','e'),'ë','e'),'à','a'),'â','a'),'ç','c'),'ô','o'),'î','i'),'ï','i'),'ù','u'), 'û','u'),'ä','a'),'ö','o'),'ò','o'),'ì','i'),'ü','u')) Like '" + Format.ReplaceSpecialChar(lastName) + @"%' ";
            }
            // tempDate is default(DateTime), which is DateTime.MinValue. Comparing .Date on both
            // sides means any time part of birthDate is ignored, both for the test and for the
            // exact match sent to the database.
            if (birthDate.Date != tempDate.Date)
            {
                query += " AND Client.DateNaissance = '" + Format.FormatDate(birthDate.Date) + @"' ";
            }
            if (phoneNumber != "")
            {
                // Both sides have spaces, hyphens, dots and parentheses removed before the exact
                // comparison, so different punctuation still matches. For example, (12) 34-56 in
                // the input and 12 34.56 in the database both become 123456.
                query += " AND replace(replace(replace(replace(replace(Client.TelephoneResidence,' ',''),'-',''),'.',''),')',''),'(','') = '" + CorrectString(phoneNumber.Replace(" ", "").Replace(".", "").Replace("-", "").Replace("(", "").Replace(")", "")) + @"' ";
            }
            if (codeDossier != "")
            {
                // The file number is compared as quoted text against CodeClientAffiche, the
                // displayed file code, not CodeDossier. Apostrophes are doubled first.
                query += " AND Client.CodeClientAffiche = '" + CorrectString(codeDossier ?? "") + "'";
            }
            if (codeSpecialist != 0)
            {
                // The integer is put inside quotes, and the server converts the literal back to a
                // number. A value of 0 means any specialist.
                query += " AND Specialiste.CodeSpecialiste = '" + codeSpecialist + "'";
            }
            if (codeAppType != 0)
            {
                query += " AND TypeRendezVous.CodeTypeRendezVous = '" + codeAppType + "'";
            }
            // beginDate and endDate are independent bounds, both inclusive, so either one can be
            // given alone to get an open range.
            if (beginDate != new DateTime())
            {
                query += " AND RendezVous.DateHeure >= '" + Format.FormatDate(beginDate) + "'";
            }
            if (endDate != new DateTime())
            {
                query += " AND RendezVous.DateHeure <= '" + Format.FormatDate(endDate) + "'";
            }
            // This clause is always added. needClient true keeps only appointments with a client
            // file (CodeDossier not 0), and false keeps only those with CodeDossier 0. Because of
            // the join on Client.CodeDossier, the false case returns rows only if Client holds a
            // row whose CodeDossier is 0.
            query += " And RendezVous.CodeDossier " + (needClient ? " != 0" : "= 0");
            //Ajoute la clause order by pour trier les rendez-vous
            query += " Order By DateHeure DESC, Client.Nom, Client.Prenom, Client.DateNaissance, Client.CodeDossier";
            
            //Exécute la requête.
            return (DataSet)dbTool.executeQuery(query, KOfQ.DataSetType);
        }
        
        /// <summary>
        /// Sélectionner et  retourner un DataSet contenant les rendez-vous avec
        /// toutes les colonnes des tables Client, Specialiste, TypeRendezVous et CodeSpecialiste, CodeDossier, DateHeure, EstADéplacer, CodeTypeRendezVous pour les rendez-vous
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet SelectAppointmentToMove()
        {
            //Construit le string de la requête.
            string query = " Select RendezVous.CodeSpecialiste, DateHeure, RendezVous.CodeTypeRendezVous, EstADeplacer, RendezVous.CodeDossier, RendezVous.CodeCommentaire, " +
                " RendezVous.Etat,RendezVous.Description, Commentaire.Commentaire, " +
                Client.SmallTitresColonnes + ", " +
                Specialist.TitresColonnesStatiques + ", " +
                AppointmentType.TitreColonnes +
                " From RendezVous, Commentaire, TypeRendezVous, Client, Specialiste" +
                " Where Not EstADeplacer = '0'" +
                " and TypeRendezVous.CodeTypeRendezVous = RendezVous.CodeTypeRendezVous" +
                " and Commentaire.CodeCommentaire = RendezVous.CodeCommentaire" +
                " and Client.CodeDossier = RendezVous.CodeDossier" +
                " and RendezVous.CodeSpecialiste = Specialiste.CodeSpecialiste " +
                " Order By DateHeure";

            //Exécute la requête.
            return (DataSet)dbTool.executeQuery(query, KOfQ.DataSetType);
        }

        /// <summary>
        /// Update des rendez-vous à déplacer pour ne pas qu'ils apparaisse dans la liste à déplacer 
        /// si la  le planning n'est plus considéré indisponible pour cause de congé férié
        /// </summary>
        /// <param name="codeSpecialist">Code du Specialiste pour metre à jour les rendez-vous</param> 
        public void UpdateAppointmentToUnmove(int codeSpecialist)
        {
            // Finds this specialist's to-move appointments that fall inside one of the same
            // specialist's PlageHoraire rows. SQL Server's default datetime-to-varchar style is
            // mon dd yyyy hh:miAM. The first 11 characters give the date, matched to P.Date. The 8
            // characters from position 12 give the time, which is cast back and tested with
            // BETWEEN against the plage start and end times. The comparison works to the minute,
            // and both ends are inclusive.
            string query =
                @"select distinct (R.DateHeure),R.CodeSpecialiste, R.EstADeplacer " +
                @" from RendezVous R, PlageHoraire P  " +
                @" where R.EstADeplacer > 0 " +
                @" and cast(substring(cast(R.DateHeure as varchar), 0, 12) as datetime) = P.Date " +
                @" and cast(substring(cast(R.DateHeure as varchar), 12, 8) as datetime) " +
                @" between cast(substring(cast(P.HeureDebut as varchar), 12, 8) as datetime) " +
                @" and cast(substring(cast(P.HeureFin  as varchar), 12, 8) as datetime) " +
                @" and R.CodeSpecialiste = " + codeSpecialist +
                @"  and P.CodeSpecialiste = R.CodeSpecialiste";

            // DISTINCT leaves one row per DateHeure, specialist and EstADeplacer combination,
            // which is exactly the key of one appointment.
            DataSet dataSet = (DataSet)dbTool.executeQuery(query, KOfQ.DataSetType);
            // Rows are handled one at a time, and each pass runs a fresh SELECT. A reset done by
            // an earlier pass is therefore visible to the later ones.
            foreach (DataRow row in dataSet.Tables[0].Rows)
            {
                //Vérifie si un rendez-vous ne prend pas le numéro que l'on veut insérer
                //Si c'est le cas ne rien faire
                string querySelect = @"SELECT * " +
                                     @"from RendezVous " +
                                     @" WHERE CodeSpecialiste =" + row["CodeSpecialiste"] +
                                     @" and DateHeure = '" + Format.FormatDate((DateTime)row["DateHeure"]) + "'" +
                                     " and EstADeplacer = 0";

                DataSet dataSetSelect = (DataSet)dbTool.executeQuery(querySelect, KOfQ.DataSetType);
                // A row goes back to 0 only if no normal appointment already holds that specialist
                // and DateHeure. Otherwise two rows would end up with the same key. Example: a
                // slot with entries numbered 1 and 2 and no normal one. The first entry is reset
                // to 0. When the second is checked, it finds that 0 row and stays flagged.
                if (dataSetSelect.Tables[0].Rows.Count == 0)
                {
                    // EstADeplacer is also matched to the row's own number, so only this entry is
                    // reset. Other flagged entries in the same slot keep their numbers.
                    query = @"UPDATE RendezVous " +
                            @" SET EstADeplacer = 0" +
                            " WHERE CodeSpecialiste =" + row["CodeSpecialiste"] +
                            " and DateHeure = '" + Format.FormatDate((DateTime)row["DateHeure"]) + "'" +
                            " and EstADeplacer = " + row["EstADeplacer"];

                    dbTool.executeQuery(query, KOfQ.DataSetType);

                    // The Alerte row with the same key is reset too, so alerts keep the same
                    // EstADeplacer as their appointment. This must run after the RendezVous update
                    // has used the same row values.
                    query = @"UPDATE Alerte " +
                            @" SET EstADeplacer = 0 WHERE CodeSpecialiste = " + row["CodeSpecialiste"] +
                            " And DateHeure = '" + Format.FormatDate((DateTime)row["DateHeure"]) +
                            "' And EstADeplacer = " + row["EstADeplacer"];

                    dbTool.executeQuery(query, KOfQ.DataSetType);
                }
            }
        }
        
        /// <summary>
        /// Sélectionner et  retourner un DataSet contenant les rendez-vous en fonction du type de rendez-vous
        /// </summary>
        /// <param name="appointmentType"> type de rendez-vous pour cibler les rendez-vous à retourner. </param>
        /// <returns>DataSet</returns>
        public DataSet SelectAppointmentByType(int appointmentType)
        {
            // TOP 1 makes this an existence check: the table has one row if any appointment uses
            // the type, and no rows otherwise.
            string query = "Select TOP 1 CodeTypeRendezVous From RendezVous Where CodeTypeRendezVous = '" + appointmentType.ToString() + "'";
            return (DataSet)dbTool.executeQuery(query, KOfQ.DataSetType);
        }

        /// <summary>
        /// Sélectionner et retourner la date du min du dernier rendez-vous
        /// </summary>
        /// <param name="codeClient"> numéro de dépot pour cibler les rendez-vous à retourner. </param>
        /// <returns>DateTime</returns>
        public DateTime SelectMinDateAppointment(int codeClient)
        {
            // MIN over no matching rows still returns one row, holding NULL. That is why the
            // IsNull check below is the branch that handles a client with no appointments.
            string query = "Select Min(DateHeure) From RendezVous WHERE CodeDossier = '" + codeClient + "'";
            DataSet counter = (DataSet)dbTool.executeQuery(query, KOfQ.DataSetType);

            // Guards against a result with no rows.
            if (counter.Tables[0].Rows.Count > 0)
            {
                if (!counter.Tables[0].Rows[0].IsNull(0))
                {
                    return (DateTime)counter.Tables[0].Rows[0][0];
                }
                else
                {
                    // default(DateTime) is the "no appointment" value; callers compare against it
                    // rather than against null.
                    return new DateTime();
                }
            }
            else
            {
                return new DateTime();
            }
        }

        /// <summary>
        /// Sélectionner et retourner la date du max du dernier rendez-vous
        /// </summary>
        /// <param name="codeClient"> numéro de dépot pour cibler les rendez-vous à retourner. </param>
        /// <returns>DateTime</returns>
        public DateTime SelectMaxDateAppointment(int codeClient)
        {
            // Sorting descending and keeping TOP 1 gives the latest appointment. Unlike the MIN
            // query, no matching rows here means an empty table, which the row-count check
            // handles.
            string query = "Select TOP 1 DateHeure From RendezVous  WHERE CodeDossier = '" + codeClient + "' ORDER BY DateHeure DESC";
            DataSet counter = (DataSet)dbTool.executeQuery(query, KOfQ.DataSetType);
            // Checks both the table count and the row count, so an empty result returns
            // default(DateTime) instead of throwing on Tables[0] or Rows[0].
            if (counter.Tables.Count > 0 && counter.Tables[0].Rows.Count > 0)
            {
                // A row can only hold NULL here if DateHeure itself is NULL.
                if (!counter.Tables[0].Rows[0].IsNull(0))
                {
                    return (DateTime)counter.Tables[0].Rows[0][0];
                }
                else
                {
                    return new DateTime();
                }
            }
            else
            {
                return new DateTime();
            }
        }

        /// <summary>     
        /// Permet de retourner le max ou une valeur est a déplacer avec un code spécialisteet une date données
        /// </summary>
        /// <param name="codeSpecialist">Code du spécialiste à chercher le max</param>
        /// <param name="dateHeure">Code de la date à chercher le max</param>
        /// <returns>int</returns>
        public int selectMaxIsToMove(int codeSpecialist, DateTime dateHeure)
        {
            //Construit le string de la requête.
            string query = "Select Max(EstADeplacer) From RendezVous where CodeSpecialiste = '" + codeSpecialist.ToString() + "'" +
                "  and DateHeure = '" + Format.FormatDate(dateHeure) + "'";

            // MAX counts every entry in the slot, including the normal one with 0. Example: a slot
            // holding a normal row 0 and a flagged row 1 returns 1, and the caller then writes 2.
            DataSet dataSet = (DataSet)dbTool.executeQuery(query, KOfQ.DataSetType);

            // MAX always returns one row, and it holds NULL when no appointment exists at that
            // time. That case gives 0, so the first flagged entry in an empty slot is numbered 1.
            if (!dataSet.Tables[0].Rows[0].IsNull(0))
            {
                // Unboxes directly to int, so EstADeplacer must come back as an int column.
                return (int)dataSet.Tables[0].Rows[0][0];
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Insérer un nouvoeau rendez-vous dans la base de données
        /// </summary>
        /// <param name="codeSpecialist"> Code du spécialiste pour le nouveau rendez-vous à insérer. </param> 
        /// <param name="date"> Date du nouveau rendez-vous à insérer. </param> 
        /// <param name="codeAppointmentType"> type de rendez-vous pour le nouveau rendez-vous à insérer. </param>
        /// <param name="CodeClient"> Code du client pour le nouveau rendez-vous à insérer. </param> 
        /// <param name="CodeComment"> Code du commentaire pour le nouveau rendez-vous à insérer. </param> 
        /// <param name="isToMove"> Code de la  valeur est a déplacer pour le nouveau rendez-vous à insérer. Le code 0 signifie normal.</param> 
        /// <param name="Etat"> Etat du nouveau rendez- vous à insérer. </param> 
        /// <param name="Description"> Description du nouveau rendez-vous à insérer. </param> 
        public void InsertAppointment(int codeSpecialist, DateTime date, int codeAppointmentType, int CodeClient, int CodeComment, int isToMove, string Etat, string Description)
        {
            //Construit le string de la requête.
            string query = " INSERT INTO RendezVous (CodeSpecialiste, DateHeure, CodeTypeRendezVous, CodeDossier, CodeCommentaire, EstADeplacer, Description," +
                "Etat) " +
                " VALUES (" +
                codeSpecialist + ",'" +
                Format.FormatDate(date) + "'," +
                codeAppointmentType + "," +
                CodeClient + "," +
                CodeComment + "," + isToMove.ToString() + 
                ", '" + CorrectString(Description) + "', '" + CorrectString(Etat) + "')";

            // Numbers are written without quotes, and Description and Etat go through
            // CorrectString. A null Description or Etat throws NullReferenceException in
            // CorrectString before anything is sent.
            dbTool.executeQuery(query, KOfQ.DataSetType);
        }


        /// <summary>
        /// Modifier un rendez-vous existant dans la base de données
        /// </summary>
        /// <param name="pastCodeSpecialist"> Ancien code du spécialiste pour le rendez-vous à modifier. </param> 
        /// <param name="pastDate"> Ancienne date du rendez-vous à modifier. </param> 
        /// <param name="pastIsToMove"> Ancien code de la valeur est a déplacer pour le rendez-vous à modifier. Le code 0 signifie normal.</param>
        /// <param name="codeSpecialist"> Nouveau code du spécialiste pour le rendez-vous à modifier. </param> 
        /// <param name="date"> Nouvelle date du rendez-vous à modifier. </param> 
        /// <param name="codeAppointmentType"> Nouveau code du type de rendez-vous pour le rendez-vous à modifier. </param>
        /// <param name="CodeClient"> Nouveau code du client pour le rendez-vous à modifier. </param> 
        /// <param name="CodeComment"> Nouveau code du commentaire pour le rendez-vous à modifier. </param> 
        /// <param name="isToMove"> Nouveau code de la  valeur est a déplacer pour le rendez-vous à modifier. Le code 0 signifie normal.</param> 
        /// <param name="etat"> Nouveau etat pour le rendez-vous à modifier. </param>
        /// <param name="description">Nouvelle description pour le rendez-vous à modifier. </param> 
        public void UpdateAppointment(int pastCodeSpecialist, DateTime pastDate, int pastIsToMove, int codeSpecialist, DateTime date, int codeAppointmentType, int CodeClient, int CodeComment, int isToMove, string etat, string description)
        {
            //Construit le string de la requête.
            string query = "UPDATE RendezVous SET " +
                "CodeSpecialiste =" + codeSpecialist +
                ", DateHeure = '" + Format.FormatDate(date) + "'" +
                ", CodeTypeRendezVous = " + codeAppointmentType +
                ", CodeDossier =" + CodeClient +
                ", CodeCommentaire =" + CodeComment +
                ", EstADeplacer = " + isToMove.ToString() +
                ", Etat = '" + CorrectString(etat) + "'" +
                ", Description = '" + CorrectString(description) + "'" +
                " WHERE CodeSpecialiste =" + pastCodeSpecialist +
                " and DateHeure = '" + Format.FormatDate(pastDate) + "'" +
                " and EstADeplacer = " + pastIsToMove;

            // The WHERE clause uses the old key (specialist, date, EstADeplacer), while the SET
            // clause can change all three. This is how an appointment is moved to another
            // specialist, time or to-move number.
            dbTool.executeQuery(query, KOfQ.DataSetType);
        }

        /// <summary>
        /// Modifier une partie de rendez-vous en mettant la nouvelle valeur est a déplacer dans la base de données.
        /// </summary>
        /// <param name="codeSpecialist"> Code du spécialiste pour les rendez-vous à modifier. </param>
        /// <param name="beginDate"> Date de début du rendez-vous à modifier. </param>
        /// <param name="endDate"> Date de fin du rendez-vous à modifier. </param>
        /// <param name="codeAppointmentType"> Code du type de rendez-vous pour les rendez-vous à modifier. </param>
        public void UpdateAppointmentToMove(int codeSpecialist, DateTime beginDate, DateTime endDate, int codeAppointmentType)
        {
            // An end exactly at midnight, checked by hour and minute only, is pushed to the next
            // midnight so that day counts in full. Example: begin 08:00 and end 00:00 on the same
            // day becomes the range 08:00 up to the following 00:00. The upper bound is exclusive.
            if (endDate.Hour == 0 && endDate.Minute == 0)
                endDate = endDate.AddDays(1);

            //Construit le string de la requête.
            string query = @"Select CodeSpecialiste, DateHeure, CodeTypeRendezVous, CodeDossier, CodeCommentaire, EstADeplacer, Description " +
                           " from RendezVous where CodeSpecialiste = '" + codeSpecialist.ToString() + "'" +
                           " And DateHeure >= '" + Format.FormatDate(beginDate) + "'" +
                           " And DateHeure <  '" + Format.FormatDate(endDate) + "'" +
                           " And CodeTypeRendezVous = '" + codeAppointmentType.ToString() + "'" +
                           " And EstADeplacer = '0'";

            // Picks only normal appointments (EstADeplacer 0) of this specialist and appointment
            // type inside the range.
            DataSet dataSet = (DataSet)dbTool.executeQuery(query, KOfQ.DataSetType);

            foreach (DataRow row in dataSet.Tables[0].Rows)
            {
                //Récupère le max pour savoir si un est a déplacer
                int maxIsToMove = selectMaxIsToMove((int)row["CodeSpecialiste"], (DateTime)row["DateHeure"]);

                //Construit le string de la requête.
                query = "Update RendezVous Set EstADeplacer = '" + (maxIsToMove + 1).ToString() + "' where CodeSpecialiste = '" + ((int)row["CodeSpecialiste"]).ToString() + "'" +
                        " And DateHeure = '" + Format.FormatDate((DateTime)row["DateHeure"]) + "'" +
                        " And EstADeplacer = '0'";

                // Filtering on EstADeplacer = 0 makes sure only the normal appointment in the slot
                // is renumbered, not the entries already flagged.
                dbTool.executeQuery(query, KOfQ.DataSetType);

                //Construit le string de la requête.
                query = "Update Alerte  Set EstADeplacer = '" + (maxIsToMove + 1).ToString() + "' Where CodeSpecialiste = '" + ((int)row["CodeSpecialiste"]).ToString() + "'" +
                        " And DateHeure = '" + Format.FormatDate((DateTime)row["DateHeure"]) + "'" +
                        " And EstADeplacer = '0'";

                // Alerte gets the same number as the appointment. Both updates use the maxIsToMove
                // value read before either one runs.
                dbTool.executeQuery(query, KOfQ.DataSetType);
            }
        }

        /// <summary>
        /// Modifier une plage de rendez-vous en mettant la nouvelle valeur est a déplacer dans la base de données
        /// pour les fermetures avec répétitions 
        /// </summary>
        /// <param name="codeSpecialist"> Code du spécialiste pour les rendez-vous à modifier. </param>
        /// <param name="beginDate"> Date de début du rendez-vous à modifier. </param>
        public void UpdateAppointmentToMove(int codeSpecialist, DateTime beginDate)
        {
            //Construit le string de la requête.
            string query = "Select CodeSpecialiste, DateHeure, CodeTypeRendezVous, CodeDossier, CodeCommentaire, EstADeplacer, Description " +
                " from RendezVous where CodeSpecialiste = '" + codeSpecialist.ToString() + "'" +
                " And DateHeure >= '" + Format.FormatDate(beginDate) + "'" +
                " And EstADeplacer = '0'";

            // No end date and no type filter: every normal appointment of the specialist from
            // beginDate onward is picked.
            DataSet dataSet = (DataSet)dbTool.executeQuery(query, KOfQ.DataSetType);

            // Each row is renumbered with the same max + 1 steps as the range overload.
            foreach (DataRow row in dataSet.Tables[0].Rows)
            {
                //Récupère le max pour savoir si un est a déplacer
                int maxIsToMove = selectMaxIsToMove((int)row["CodeSpecialiste"], (DateTime)row["DateHeure"]);

                //Construit le string de la requête.
                query = "Update RendezVous Set EstADeplacer = '" + (maxIsToMove + 1).ToString() + "' where CodeSpecialiste = '" + ((int)row["CodeSpecialiste"]).ToString() + "'" +
                        " And DateHeure = '" + Format.FormatDate((DateTime)row["DateHeure"]) + "'" +
                        " And EstADeplacer = '0'";

                // Changes only the normal row in the slot; flagged rows keep their numbers.
                dbTool.executeQuery(query, KOfQ.DataSetType);

                //Construit le string de la requête.
                query = "Update Alerte  Set EstADeplacer = '" + (maxIsToMove + 1).ToString() + "' Where CodeSpecialiste = '" + ((int)row["CodeSpecialiste"]).ToString() + "'" +
                        " And DateHeure = '" + Format.FormatDate((DateTime)row["DateHeure"]) + "'" +
                        " And EstADeplacer = '0'";

                // Keeps the matching Alerte row on the same number as its appointment.
                dbTool.executeQuery(query, KOfQ.DataSetType);
            }
        }

        /// <summary> 
        /// Modifier une partie de rendez-vous en mettant la nouvelle valeur est a déplacer dans la base de données pour les rendez-vous qui ne sont pas à déplacer pour les fermetures répétitives
        /// </summary>
        /// <param name="codeSpecialist"> Code du spécialiste pour les rendez-vous à modifier. </param>
        /// <param name="beginDate"> Ensemble des dates de début des rendez-vous à modifier. </param>
        /// <param name="endDate"> Ensemble des dates de fin des rendez-vous à modifier. </param>
        public void UpdateAppointmentNotToMove(int codeSpecialist, ArrayList beginDate, ArrayList endDate)
        {
            // Midnight ends are pushed to the next day, as in the range overload. The new value is
            // written back into the caller's ArrayList, so the caller sees the change.
            for (int i = 0; i < endDate.Count; i++)
            {
                if (((DateTime)endDate[i]).Hour == 0)
                {
                    if (((DateTime)endDate[i]).Minute == 0)
                    {
                        endDate[i] = ((DateTime)endDate[i]).AddDays(1);
                    }
                }
            }

            //Récupère la date du jour même
            DateTime dateMin = new DateTime(((DateTime)beginDate[0]).Year, ((DateTime)beginDate[0]).Month, ((DateTime)beginDate[0]).Day, 0, 0, 0, 0);
            DateTime dateMax = dateMin.AddDays(1);

            //Construit le string de la requête.
            string query = "Select CodeSpecialiste, DateHeure, CodeTypeRendezVous, CodeDossier, CodeCommentaire, EstADeplacer, Description " +
                " From RendezVous where CodeSpecialiste = '" + codeSpecialist.ToString() + "'" +
                " And DateHeure >= '" + Format.FormatDate(dateMin) + "'" +
                " And DateHeure < '" + Format.FormatDate(dateMax) + "'";

            // Each pair i cuts the window [beginDate[i], endDate[i]) out of the day, so only
            // appointments outside every window are kept. Example: with one window from 12:00 to
            // 13:00, appointments at 09:00 and 13:00 are selected, but one at 12:30 is not.
            // endDate needs at least as many elements as beginDate.
            for (int i = 0; i < beginDate.Count; i++)
            {
                query = query + " And Not (DateHeure >= '" + Format.FormatDate((DateTime)beginDate[i]) + "'" +
                    " And DateHeure < '" + Format.FormatDate((DateTime)endDate[i]) + "') ";
            }

            // As in the other marking methods, only normal appointments are renumbered.
            query = query + " And EstADeplacer = '0'";

            DataSet dataSet = (DataSet)dbTool.executeQuery(query, KOfQ.DataSetType);

            // Same max + 1 renumbering, applied to every appointment left outside the windows.
            foreach (DataRow row in dataSet.Tables[0].Rows)
            {
                //Récupère le max pour savoir si un est a déplacer
                int maxIsToMove = selectMaxIsToMove((int)row["CodeSpecialiste"], (DateTime)row["DateHeure"]);

                //Construit le string de la requête.
                query = "Update RendezVous Set EstADeplacer = '" + (maxIsToMove + 1).ToString() + "' where CodeSpecialiste = '" + ((int)row["CodeSpecialiste"]).ToString() + "'" +
                        " And DateHeure = '" + Format.FormatDate((DateTime)row["DateHeure"]) + "'" +
                        " And EstADeplacer = '0'";

                // Filtering on EstADeplacer = 0 keeps rows already flagged in that slot unchanged.
                dbTool.executeQuery(query, KOfQ.DataSetType);

                //Construit le string de la requête.
                query = "Update Alerte  Set EstADeplacer = '" + (maxIsToMove + 1).ToString() + "' Where CodeSpecialiste = '" + ((int)row["CodeSpecialiste"]).ToString() + "'" +
                        " And DateHeure = '" + Format.FormatDate((DateTime)row["DateHeure"]) + "'" +
                        " And EstADeplacer = '0'";

                // Applies the same new number to the matching Alerte row.
                dbTool.executeQuery(query, KOfQ.DataSetType);
            }
        }

        /// <summary>
        /// Modifier une journée complètement de rendez-vous en mettant la nouvelle valeur est a déplacer dans la base de données
        /// </summary>
        /// <param name="codeSpecialist"> Code du spécialiste pour les rendez-vous à modifier. </param>
        /// <param name="date"> Date de la journée des rendez-vous à modifier. </param>
        public void UpdateAppointmentNotToMove(int codeSpecialist, DateTime date)
        {
            //Récupère la date du jour même
            DateTime dateMin = new DateTime(date.Year, date.Month, date.Day, 0, 0, 0, 0);
            // Covers the whole calendar day of date, from 00:00 up to but not including the next
            // midnight, whatever time date carries.
            DateTime dateMax = dateMin.AddDays(1);

            //Construit le string de la requête.
            string query = "Select CodeSpecialiste, DateHeure, CodeTypeRendezVous, CodeDossier, CodeCommentaire, EstADeplacer, Description " +
                " From RendezVous where CodeSpecialiste = '" + codeSpecialist.ToString() + "'" +
                " And DateHeure  >= '" + Format.FormatDate(dateMin) + "'" +
                " And DateHeure < '" + Format.FormatDate(dateMax) + "'" +
                "  And EstADeplacer = '0'";

            // Selects every normal appointment of the specialist on that day, with no type filter.
            DataSet dataSet = (DataSet)dbTool.executeQuery(query, KOfQ.DataSetType);

            // Each selected row gets the next free to-move number in its slot.
            foreach (DataRow row in dataSet.Tables[0].Rows)
            {
                //Récupère le max pour savoir si un est a déplacer
                int maxIsToMove = selectMaxIsToMove((int)row["CodeSpecialiste"], (DateTime)row["DateHeure"]);

                //Construit le string de la requête.
                query = "Update RendezVous Set EstADeplacer = '" + (maxIsToMove + 1).ToString() + "' where CodeSpecialiste = '" + ((int)row["CodeSpecialiste"]).ToString() + "'" +
                        " And DateHeure = '" + Format.FormatDate((DateTime)row["DateHeure"]) + "'" +
                        " And EstADeplacer = '0'";

                // Only the normal row in the slot is renumbered; entries already flagged keep
                // their numbers.
                dbTool.executeQuery(query, KOfQ.DataSetType);

                //Construit le string de la requête.
                query = "Update Alerte  Set EstADeplacer = '" + (maxIsToMove + 1).ToString() + "' Where CodeSpecialiste = '" + ((int)row["CodeSpecialiste"]).ToString() + "'" +
                        " And DateHeure = '" + Format.FormatDate((DateTime)row["DateHeure"]) + "'" +
                        " And EstADeplacer = '0'";

                // The Alerte row with the same key follows the appointment's new number.
                dbTool.executeQuery(query, KOfQ.DataSetType);
            }
        }

        /// <summary> 
        /// Effacer un rendez-vous dans la base de données
        /// </summary>
        /// <param name="codeSpecialist"> Code du spécialiste pour le rendez-vous à effacer. </param>
        /// <param name="dateTime"> Date du rendez-vous à effacer. </param>
        /// <param name="isToMove"> Code de la valeur est a déplacer pour le rendez-vous à effacer. Le code 0 signifie normal.</param>
        public void DeleteAppointment(int codeSpecialist, DateTime dateTime, int isToMove)
        {
            //Construit le string de la requête.
            string query = "DELETE FROM RendezVous " +
                " WHERE CodeSpecialiste = '" + codeSpecialist + " '" +
                " And DateHeure = '" + Format.FormatDate(dateTime) + " '" +
                " And EstADeplacer = '" + isToMove + "'";

            // All three key values are matched, so only the appointment with this exact
            // specialist, time and to-move number is removed. Other entries in the same slot stay
            // in place.
            dbTool.executeQuery(query, KOfQ.DataSetType);
        }
        
        /// <summary>
        /// Counts every appointment flagged to move, across all specialists, meaning every row
        /// whose EstADeplacer is not 0.
        /// </summary>
        public int SelectCountAppointmentToMove()
        {
            // COUNT of a column skips NULLs, so only rows with a non-null CodeSpecialiste are
            // counted.
            string query = "SELECT COUNT(CodeSpecialiste) FROM RendezVous WHERE NOT EstADeplacer = 0";
            DataSet dataSet = (DataSet)dbTool.executeQuery(query, KOfQ.DataSetType);
            // COUNT always returns one row, and its value is unboxed straight to int.
            return (int)dataSet.Tables[0].Rows[0][0];
        }

        #region Correction String
        /// <summary>
        /// Correction des strings afin d'enlever les problèmes inhérents liés aux apostrophe
        /// </summary>
        /// <param name="stringToCorrect"></param>
        /// <returns></returns>
        private string CorrectString(string stringToCorrect)
        {
            // Doubles each apostrophe so the text stays inside its SQL string literal; for example
            // l'heure becomes l''heure. Calling Replace on a null string throws
            // NullReferenceException.
            return stringToCorrect.Replace("'", "''");
        }
        #endregion
    }
}
