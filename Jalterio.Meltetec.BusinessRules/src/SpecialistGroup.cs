/*
 * Represents a specialist group as a code and a name, and wraps the group table's data-access
 * calls in static methods that share one instance. The code is fixed at construction while the
 * name can change, and EditGroupToBD writes a group back by code with its current name.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using Jalterio.Meltetec.DataAccess;

namespace Jalterio.Meltetec.BusinessRules
{
    public class SpecialistGroup : IComparable
    {
        #region Constructor of the class

        public SpecialistGroup(int codeSpecialistGroup, string groupName)
        {
            this.codeSpecialistGroup = codeSpecialistGroup;
            this.groupName = groupName;
        }

        #endregion

        #region Attributs of the class.

        private int codeSpecialistGroup;
        private string groupName;

        #endregion

        #region Accesors of the class

        /// <summary>
        /// There is no setter, because the code identifies the row that EditGroupToBD and the
        /// uniqueness check work on.
        /// </summary>
        public int CodeSpecialistGroup
        {
            get { return codeSpecialistGroup; }
        }

        public string GroupName
        {
            get { return groupName; }
            set { groupName = value; }
        }

        #endregion

        #region Methods of the class

        /// <summary>
        /// Permet de retourner la liste des groups de spécialistes
        /// </summary>
        public static ArrayList GetSpecialistGroupsList()
        {
            ArrayList specialistGroupList = new ArrayList();
            DataSet ds = specialistGroup.selectSpecialistGroups();

            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                // Both columns are cast directly, so a DBNull code or description throws
                // InvalidCastException. List order follows the query.
                specialistGroupList.Add(new SpecialistGroup((int) dr["CodeGroupeSpecialiste"], (string) dr["description"]));
            }

            return specialistGroupList;
        }

        #endregion

        #region Database Methods

        /// <summary>
        /// Ajouter un group de spécialiste dans la table GroupeSpecialiste
        /// </summary>
        public static int AddGroupToBD(string groupName)
        {
            // Returns whatever InsertGroup reports. The name is not checked here, so call
            // CheckGroupNameUnique first if needed.
            return specialistGroup.InsertGroup(groupName);
        }

        /// <summary>
        /// Faire la modification d'un groupe de spécialiste.
        /// </summary>
        public static void EditGroupToBD(SpecialistGroup group)
        {
            specialistGroup.UpdateGroup(group.codeSpecialistGroup, group.GroupName);
        }

        /// <summary>
        /// Deletes by code only. CheckGroupHaveSpecialist is a separate call that is not made here.
        /// </summary>
        public static void DeleteGroupFromBD(int groupCode)
        {
            specialistGroup.DeleteGroup(groupCode);
        }

        public static bool CheckGroupNameUnique(string groupName)
        {
            return specialistGroup.CheckGroupNameUnique(groupName);
        }

        /// <summary>
        /// Passes the group's own code along with its name, unlike the name-only overload.
        /// </summary>
        public static bool CheckGroupNameUnique(SpecialistGroup group)
        {
            return specialistGroup.CheckGroupNameUnique(group.codeSpecialistGroup, group.GroupName);
        }

        public static bool CheckGroupHaveSpecialist(int groupCode)
        {
            return specialistGroup.CheckGroupHaveSpecialist(groupCode);
        }

        #endregion

        #region Others methods
        /// <summary>
        /// Permet de faire la comparaison entre 2 objets, pour favoriser un ordre d'affichage,
        /// est intègre a la structure du ArrayList
        /// </summary>
        public int CompareTo(object obj)
        {
            // Orders by name with culture-sensitive comparison, and obj must be a SpecialistGroup.
            return this.groupName.CompareTo(((SpecialistGroup)obj).GroupName);
        }
        #endregion

        // Definition des attributs utiles pour interagir avec le dataManager.
        private static Jalterio.Meltetec.DataAccess.SpecialistGroup specialistGroup = new Jalterio.Meltetec.DataAccess.SpecialistGroup();
    }
}
