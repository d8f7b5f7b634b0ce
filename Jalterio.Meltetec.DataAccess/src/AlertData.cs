/*
 * Builds SQL text for the Alerte table by concatenation and runs it through one shared DBTool
 * instance. Reads pass KOfQ.WithoutModification and return the DataSet; writes pass KOfQ.AnyQ.
 * Dates are formatted by Format.FormatDate, string values pass through EscapeSql and integers are
 * inlined as written. Insert picks the next key with a separate MAX query before inserting, and
 * columnTitles serves as both the SELECT list and the INSERT column list.
 */
using System;
using System.Data;
using Jalterio.Meltetec.DataAccess.DataManager;

namespace Jalterio.Meltetec.DataAccess
{
    public class AlertData
    {
        DBTool dbTool = new DBTool();
        /// <summary>
        /// The order here must match the VALUES order built in Insert, since that statement lists
        /// these columns positionally.
        /// </summary>
        private string columnTitles = "codeAlerte, codeSpecialiste, dateHeure, dateAlerte, codeUsager, estADeplacer";

        public AlertData()
        {
        }

        /// <summary>
        /// Doubles each single quote so a value such as O'Neil stays inside its quoted literal as
        /// O''Neil; a null passes through and concatenates as empty text.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public DataSet SelectAlert(int codeAlerte)
        {
            string sqlString = "SELECT " + this.columnTitles + 
                " FROM Alerte WHERE codeAlerte=" + codeAlerte + "";
            return (DataSet)dbTool.executeQuery(sqlString, KOfQ.WithoutModification);
        }

        /// <summary>
        /// Non-movable alerts for one user dated on or before the given date; SelectFuturAlerts
        /// uses &gt;= instead, so alerts on exactly that date appear in both results.
        /// </summary>
        public DataSet SelectAlerts(DateTime maxDateAlert, String usager)
        {
            string sqlString = "SELECT " + this.columnTitles + " FROM Alerte WHERE dateAlerte <='" + 
                Format.FormatDate(maxDateAlert) + "' AND CodeUsager='" + EscapeSql(usager) + "' AND EstADeplacer = 0" ;
            return (DataSet)dbTool.executeQuery(sqlString, KOfQ.WithoutModification);
        }

        public DataSet SelectFuturAlerts(DateTime maxDateAlert, String user)
        {
            string sqlString = "SELECT " + this.columnTitles + " FROM Alerte WHERE dateAlerte >='" +
                Format.FormatDate(maxDateAlert) + "' AND CodeUsager='" + EscapeSql(user) + "' AND EstADeplacer = 0";
            return (DataSet)dbTool.executeQuery(sqlString, KOfQ.WithoutModification);
        }

        /// <summary>
        /// Matches on the appointment time dateHeure rather than dateAlerte, with isToMove
        /// selecting the EstADeplacer flag value.
        /// </summary>
        public DataSet SelectAllAlerts(DateTime dateTime, int codeSpecialist, int isToMove)
        {
            string sqlString = "SELECT " +  this.columnTitles + " FROM Alerte WHERE dateHeure ='" +
                Format.FormatDate(dateTime) + "' AND codeSpecialiste =" + codeSpecialist + " AND EstADeplacer = " + isToMove;
            return (DataSet)dbTool.executeQuery(sqlString, KOfQ.WithoutModification);
        }

        /// <summary>
        /// Two queries: first the distinct users who have an alert tied to the specialist's
        /// appointment at that time, then every Usager row whose code is not in that list.
        /// </summary>
        public DataSet SelectUsersWithoutAlert(int codeSpecialiste, DateTime appointmentTime)
        {
            string sqlString = "SELECT DISTINCT CodeUsager FROM Alerte INNER JOIN Rendezvous ON " +
                " (Alerte.CodeSpecialiste = Rendezvous.CodeSpecialiste AND Rendezvous.DateHeure = Alerte.DateHeure) " +
                " WHERE Rendezvous.CodeSpecialiste = " + codeSpecialiste + " AND Rendezvous.DateHeure = '" 
                + Format.FormatDate(appointmentTime) + "'";
            DataSet tmp = (DataSet)dbTool.executeQuery(sqlString, KOfQ.WithoutModification);
            string sqlString2, sqlInClause = "";
            // With no alerted users there is nothing to exclude, so all users are returned.
            if (tmp.Tables[0].Rows.Count == 0)
            {
                sqlString2 = "SELECT * FROM Usager";
            }
            else
            {
                foreach (DataRow row in tmp.Tables[0].Rows)
                {
                    // Compares row references to spot the last row and omit its trailing
                    // separator, so users A and B give 'A', 'B'.
                    if ((object)row == (object)tmp.Tables[0].Rows[tmp.Tables[0].Rows.Count - 1])
                    {
                        sqlInClause += "'" + EscapeSql(row["CodeUsager"].ToString()) + "'";
                    }
                    else
                    {
                        sqlInClause += "'" + EscapeSql(row["CodeUsager"].ToString()) + "', ";
                    }
                }
                sqlString2 = "SELECT * FROM Usager WHERE CodeUsager NOT IN (" + sqlInClause + ")";
            }
            return (DataSet)dbTool.executeQuery(sqlString2, KOfQ.WithoutModification);
        }

        public void Delete(int codeAlerte)
        {
            string sqlString = "DELETE FROM Alerte WHERE codeAlerte=" + codeAlerte + "";
            dbTool.executeQuery(sqlString, KOfQ.AnyQ);
        }

        /// <summary>
        /// Removes every alert for that specialist, time and flag, which may be several rows or
        /// none.
        /// </summary>
        public void DeleteAlertFromAppointment(int codeSpecialist, DateTime appointmentTime, int isToMove)
        {
            string sqlString = "DELETE FROM Alerte WHERE codeSpecialiste = " + codeSpecialist + " AND DateHeure = '" +
                Format.FormatDate(appointmentTime) + "' AND  EstADeplacer = " + isToMove;
            dbTool.executeQuery(sqlString, KOfQ.AnyQ);
        }

        /// <summary>
        /// Rewrites every column except the key, so callers must pass all current values, not just
        /// the changed ones.
        /// </summary>
        public void Update(int codeSpecialiste, DateTime dateHeure, DateTime dateAlerte, int codeAlerte, string usager, int estADeplacer)
        {
            string sqlString = "UPDATE Alerte SET codeSpecialiste=" + codeSpecialiste + 
                ",dateHeure='" + Format.FormatDate(dateHeure) + 
                "',dateAlerte='" + Format.FormatDate(dateAlerte) + 
                "', CodeUsager='" + EscapeSql(usager) + 
                "', estADeplacer=" + estADeplacer.ToString() + 
                " WHERE codeAlerte=" + codeAlerte + "";

            dbTool.executeQuery(sqlString, KOfQ.AnyQ);
        }

        public int Insert(int codeSpecialiste, DateTime dateHeure, DateTime dateAlerte, String usager, int estADeplacer)
        {
            string sqlString1 = "SELECT MAX(codeAlerte) FROM Alerte";
            DataSet maxID = (DataSet)dbTool.executeQuery(sqlString1, KOfQ.WithoutModification);
            int codeAlerte;
            // An empty table makes MAX return NULL, so numbering starts at 0; otherwise a maximum
            // of 7 yields 8.
            if (maxID.Tables[0].Rows[0].IsNull(0))
                codeAlerte = 0;
            else
                codeAlerte = (int)maxID.Tables[0].Rows[0][0] + 1;

            string sqlString = "INSERT INTO Alerte ( " + this.columnTitles + ") VALUES (" +
                codeAlerte + ", " + codeSpecialiste + ", '" + Format.FormatDate(dateHeure) +
                "', '" + Format.FormatDate(dateAlerte) +
                "', '" + EscapeSql(usager) + "', '" +
                estADeplacer + "')"
                ;
            dbTool.executeQuery(sqlString, KOfQ.AnyQ);
            // Returns the key computed above, which the caller can later pass to SelectAlert,
            // Update or Delete.
            return codeAlerte;
        }

    }
}
