/*
 * Works out which specialists, specialist groups and interfaces a user may see, and records group
 * access grants. User and group links come from the User and Security data layers, while
 * specialist details come from SpecialistManager or the Specialist data layer. GetSpecialists
 * combines the user's groups from GetSpecialistsGroups with the user's own specialist from
 * GetUniqueSpecialist.
 */
using System;
using System.Collections;
using System.Data;
using Jalterio.Meltetec.DataAccess;

namespace Jalterio.Meltetec.BusinessRules
{
    public class SecurityManager
    {
        #region Constructor of the class

        public SecurityManager()
        {

        }

        #endregion

        #region Get Methods

        /// <summary>
        /// Retourner des valeurs de specialistes spécifié.
        /// </summary>
        public static Specialist GetUniqueSpecialist(string userCode)
        {
            // A user with no row, or with CodeSpecialiste 0, has no specialist of their own and
            // gets null. Otherwise the specialist row must exist, since Rows[0] throws
            // IndexOutOfRangeException on an empty result.
            DataSet temp = dataUser.SelectUser(userCode);

            if (temp.Tables[0].Rows.Count == 0 || Convert.ToInt32(temp.Tables[0].Rows[0]["CodeSpecialiste"]) == 0)
            {
                return null;
            }
            else
            {
                DataSet ds = dataSpecialist.SelectSpecialist(Convert.ToInt32(temp.Tables[0].Rows[0]["CodeSpecialiste"]));

                DataRow aRow = ds.Tables[0].Rows[0];
                return new Specialist(
                    Convert.ToInt32(aRow["CodeSpecialiste"]),
                    aRow["Nom"].ToString(),
                    aRow["Prenom"].ToString(),
                    Convert.ToInt32(aRow["IntervallePlage"]),
                    Convert.ToBoolean(aRow["EstActif"]),
                    Convert.ToInt32(aRow["CodeGroupeSpecialiste"])
                    );
            }
        }

        /// <summary>
        /// Maps each group code granted to the user to its name. The names come from a new
        /// SpecialistGroups, which re-reads the whole group table on every call. A code missing
        /// from that table maps to null, and a repeated code makes Hashtable.Add throw.
        /// </summary>
        public static Hashtable GetSpecialistsGroups(string userCode)
        {
            Hashtable h_groupes = new Hashtable();
            SpecialistGroups spGroupsList = new SpecialistGroups();
            int groupCode;

            DataSet ds = dataSecurity.SelectSpecialistGroups(userCode);

            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                groupCode = Convert.ToInt32(dr["CodeGroupeSpecialiste"]);
                h_groupes.Add(groupCode, spGroupsList.GetGroupName(groupCode));
            }

            return h_groupes;
        }

        public static ArrayList GetSpecialistsFromGroups(string userCode, Hashtable specialistGroups)
        {
            ArrayList list = new ArrayList();

            ArrayList temp = SpecialistManager.ListSpecialists();
            foreach (Specialist specialist in temp)
            {
                // Contains checks keys only, so only the group codes matter and the values are
                // ignored.
                if (specialistGroups.Contains(specialist.CodeGroup))
                {
                    list.Add(specialist);
                }
            }
            return list;
        }

        /// <summary>
        /// Adds each granted group's specialists in Hashtable enumeration order, then appends the
        /// user's own specialist. That specialist is appended even if a group already supplied it.
        /// </summary>
        public static ArrayList GetSpecialists(string userCode)
        {
            ArrayList list = new ArrayList();
            foreach (DictionaryEntry e in GetSpecialistsGroups(userCode))
            {
                foreach (Specialist specialist in SpecialistManager.ListSpecialists(Convert.ToInt32(e.Key)))
                {
                    list.Add(specialist);
                }
            }
            Specialist uniqueSpecialist = GetUniqueSpecialist(userCode);
            if (uniqueSpecialist != null)
            {
                list.Add(uniqueSpecialist);
            }
            return list;
        }

        #endregion

        #region Edit Methods

        /// <summary>
        /// Only the keys are used, with one insert per group code.
        /// </summary>
        public static void AddAccessSpecialistGroup(string userCode, Hashtable specialistGroups)
        {
            foreach (DictionaryEntry groups in specialistGroups)
            {
                dataSecurity.InsertSpecialistGroupAccess(userCode, Convert.ToInt32(groups.Key));
            }
        }

        public static void DeleteAccessSpecialistGroup(string userCode, Hashtable specialistGroups)
        {
            foreach (DictionaryEntry groups in specialistGroups)
            {
                dataSecurity.DeleteSpecialistGroupAccess(userCode, Convert.ToInt32(groups.Key));
            }
        }

        #endregion

        #region Interface Security

        /// <summary>
        /// Maps each CodeInterface to its NomItemMenu. GetPermittedInterfaces returns the same kind
        /// of keys but limited to the user group and paired with Description. A repeated code makes
        /// Add throw in both methods.
        /// </summary>
        public static Hashtable GetAllInterfaces()
        {
            Hashtable toReturn = new Hashtable();
            DataSet ds = dataSecurity.SelectAllInterfaces();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                toReturn.Add(dr["CodeInterface"], dr["NomItemMenu"]);
            }

            return toReturn;
        }

        public static Hashtable GetPermittedInterfaces(int userGroupCode)
        {
            Hashtable toReturn = new Hashtable();

            DataSet ds = dataSecurity.SelectPermittedInterfaces(userGroupCode);

            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                toReturn.Add(dr["CodeInterface"], dr["Description"]);
            }
            return toReturn;
        }

        #endregion

        #region Appointment Member Security

        /// <summary>
        /// Only firstName and lastName go through CorrectString. Every other value, including
        /// phoneNumber and codeDossier, is passed unchanged.
        /// </summary>
        public static DataSet SearchAppointmentToDataSetSecurity(string userCode, string firstName, string lastName, string phoneNumber, DateTime birthDate, string codeDossier, int codeSpecialist,
                                                                int codeAppType, DateTime beginDate, DateTime endDate, bool needClient, int top)
        {
            return dataSecurity.SelectAppointmentPersonnalizedSecurity(userCode, CorrectString(firstName), CorrectString(lastName), phoneNumber, birthDate, codeDossier, codeSpecialist, codeAppType, beginDate, endDate, needClient, top);
        }

        /// <summary>
        /// Doubles each apostrophe, so l'eau becomes l''eau. A null argument throws.
        /// </summary>
        private static string CorrectString(string stringToCorrect)
        {
            return stringToCorrect.Replace("'", "''");
        }
        #endregion

        #region Definition of attributes of the class

        private static Jalterio.Meltetec.DataAccess.User dataUser = new Jalterio.Meltetec.DataAccess.User();

        /// <summary>
        /// Shared data-access objects used by every static method.
        /// </summary>
        private static Jalterio.Meltetec.DataAccess.Security dataSecurity = new Jalterio.Meltetec.DataAccess.Security();
        private static Jalterio.Meltetec.DataAccess.Specialist dataSpecialist = new Jalterio.Meltetec.DataAccess.Specialist();
        #endregion
    }
}
