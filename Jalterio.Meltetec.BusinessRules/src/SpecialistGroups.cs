/*
 * Caches all specialist groups in a code-to-name Hashtable, loaded at construction and reloaded by
 * RefreshData. Name and code lookups are answered from that cache without querying again.
 */
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using Jalterio.Meltetec.DataAccess;

namespace Jalterio.Meltetec.BusinessRules
{
    public class SpecialistGroups
    {
        #region Constructor of the class

        public SpecialistGroups()
        {
            this.RefreshData();
        }

        #endregion

        #region Definition of attributes of the class

        private Hashtable specialistGroups = new Hashtable();
        private Jalterio.Meltetec.DataAccess.SpecialistGroup dataSpecialistGroup = new Jalterio.Meltetec.DataAccess.SpecialistGroup();

        #endregion

        #region Accesor of the class

        /// <summary>
        /// Returns the live Hashtable, not a copy, so any change a caller makes alters the cache.
        /// </summary>
        public Hashtable ListSpecialistGroups
        {
            get { return specialistGroups; }
        }

        #endregion

        #region Methods of the class

        public string GetGroupName(int codeGroup)
        {
            // An unknown code returns null, because the Hashtable indexer yields null for a
            // missing key.
            return (string)specialistGroups[codeGroup];
        }

        public int GetGroupCode(string groupName)
        {
            // Scans every entry in turn and returns 0 when no name matches. If two groups share a
            // name, the result is whichever the Hashtable enumerates first.
            foreach (int groupCode in specialistGroups.Keys)
            {
                if ((string)specialistGroups[groupCode] == groupName)
                {
                    return groupCode;
                }
            }
            return 0;
        }

        #endregion

        #region Methods Database

        public void RefreshData()
        {
            // Clearing first lets repeated calls replace the cache. A duplicate code in the result
            // would make Add throw ArgumentException.
            this.specialistGroups.Clear();

            DataSet ds = dataSpecialistGroup.selectSpecialistGroups();

            int codeGroup;
            string description;

            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                codeGroup = (int)ds.Tables[0].Rows[i]["CodeGroupeSpecialiste"];
                description = (string)ds.Tables[0].Rows[i]["Description"];

                this.specialistGroups.Add(codeGroup, description);
            }
        }

        #endregion
    }
}
