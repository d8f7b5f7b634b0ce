using System;
using System.Collections;
using System.Data;
using Jalterio.Meltetec.DataAccess;

namespace Jalterio.Meltetec.BusinessRules
{
    /// <summary>
    /// Encapsulates a question group.
    /// </summary>
    /// 
    public class QuestionGroup
    {
        #region Attributes

        ///<summary>
        ///A Number that represents the code of the question group
        ///</summary>
        private int codeQuestionGroup;

        ///<summary>
        ///The name of the question group
        ///</summary>
        private string name;

        #endregion

        #region Constructors

        ///<summary>
        ///A ustal constructor for the QuestionGroup Object
        ///</summary>
        /// <param name="codeQuestionGroup">A number that represents the code of the question group</param>
        /// <param name="name">The full name of the question group</param>
        public QuestionGroup(int codeQuestionGroup, string name)
        {
            this.codeQuestionGroup = codeQuestionGroup;
            this.name = name;
        }

        #endregion

        #region Getters and Setters

        ///<summary>
        ///Getters and Setters for the attributes of the QuestionGroup Object
        ///</summary>
        public int CodeQuestionGroup
        {
            get
            {
                return codeQuestionGroup;
            }
            set
            {
                codeQuestionGroup = value;
            }
        }

        /// <summary>
        /// Getters and Setters for the attributes of the QuestionGroup Object
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        #endregion
    }

    /// <summary>
    /// Summary description for QuestionGroupManager.
    /// </summary>
    public class QuestionGroupManager
    {
        ///<summary>
        ///Initializes a static instance for data manipulation
        ///</summary>
        static Jalterio.Meltetec.DataAccess.QuestionGroup dataQuestionGroup = new Jalterio.Meltetec.DataAccess.QuestionGroup();

        public QuestionGroupManager()
        {
        }

        #region Static Methods

        ///<summary>
        /// Gets a question group given its code
        /// </summary>
        ///<param name="codeQuestionGroup">The id of the QuestionGroup to return</param>		
        public static QuestionGroup GetQuestionGroup(int codeQuestionGroup)
        {
            // Codes below 1 return null without a database query.
            if (codeQuestionGroup < 1)
            {
                return null;
            }

            System.Data.DataSet T = dataQuestionGroup.SelectQuestionGroup(codeQuestionGroup);

            if (T.Tables[0].Rows.Count == 0)
            {
                return null;
            }

            // Convert.ToInt32 and ToString tolerate other column types, and a null name becomes an
            // empty string.
            QuestionGroup questionGroup = new QuestionGroup(
                Convert.ToInt32(T.Tables[0].Rows[0]["CodeGroupeQuestion"]),
                T.Tables[0].Rows[0]["Nom"].ToString());

            return questionGroup;
        }

        ///<summary>
        /// Gets a question group given its name
        /// </summary>
        ///<param name="name">The name of the QuestionGroup to return</param>		
        public static QuestionGroup GetQuestionGroup(string name)
        {
            // Only the empty string is short-circuited; null is passed on to the data layer.
            if (name == "")
            {
                return null;
            }

            System.Data.DataSet T = dataQuestionGroup.SelectQuestionGroup(name);

            if (T.Tables[0].Rows.Count == 0)
            {
                return null;
            }

            QuestionGroup questionGroup = new QuestionGroup(
                Convert.ToInt32(T.Tables[0].Rows[0]["CodeGroupeQuestion"]),
                T.Tables[0].Rows[0]["Nom"].ToString());

            return questionGroup;
        }

        ///<summary>
        /// Return the action of Modifications for the attributes affected
        /// </summary>
        ///<param name="codeQuestionGroup">The code of the question group to check</param>
        ///<param name="name">The name of the question group to check</param>
        ///<returns>An integer that represents the results of the check</returns>
        ///0 : No Modifications
        ///1 : Nothing changed for the codeQuestionGroup but name changed
        ///-1 : No question group has that code
        public static int LastQuestionGroupModified(int codeQuestionGroup, string name)
        {
            // No row for this code and name means either the name changed (1) or the code is
            // unknown (-1).
            System.Data.DataSet T = dataQuestionGroup.SelectQuestionGroup(codeQuestionGroup, name);

            if (T.Tables[0].Rows.Count == 0)
            {
                // A code below 1 makes this lookup null, so such codes always give -1.
                if (QuestionGroupManager.GetQuestionGroup(codeQuestionGroup) != null) //Despite the wrong name the codeQuestionGroup is the correct one
                    return 1;

                return -1;
            }

            return 0;
        }

        ///<summary>
        ///Gets a list of all question group
        ///</summary>
        public static System.Collections.ArrayList GetAllQuestionGroup()
        {
            System.Collections.ArrayList L = new System.Collections.ArrayList();

            System.Data.DataSet T = dataQuestionGroup.SelectAllQuestionGroup();

            QuestionGroup questionGroup;
            foreach (DataRow R in T.Tables[0].Rows)
            {
                questionGroup = new QuestionGroup(
                    Convert.ToInt32(R["CodeGroupeQuestion"]),
                    R["Nom"].ToString());

                L.Add(questionGroup);
            }

            return L;
        }

        ///<summary>
        /// Gets the maximum value of codeQuestionGroup for the question groups list
        ///</summary>
        public static int GetMaxQuestionGroup()
        {
            System.Data.DataSet T = dataQuestionGroup.SelectMaxQuestionGroup();

            // An empty table or a null maximum, as when no groups exist, gives 0.
            if (T.Tables[0].Rows.Count == 0 || ((DataRow)T.Tables[0].Rows[0]).IsNull(0))
                return 0;
            else
                return (int)T.Tables[0].Rows[0][0];
        }

        ///<summary>
        /// Add a new question group
        ///</summary>
        ///<param name="codeQuestionGroup">The code of the question group</param>
        ///<param name="name">The name of the question group</param>
        public static void AddQuestionGroup(int codeQuestionGroup, string name)
        {
            // The caller supplies the code, for example from GetMaxQuestionGroup; nothing here
            // checks for duplicates.
            dataQuestionGroup.InsertQuestionGroup(codeQuestionGroup, name);
        }

        /// <summary>
        /// Changes One question group Attributes
        /// </summary>
        /// <param name="codeQuestionGroup">The new code of the question group</param>
        /// <param name="name">The new name of the question group</param>
        public static void EditQuestionGroup(int codeQuestionGroup, string name)
        {
            dataQuestionGroup.UpdateQuestionGroup(codeQuestionGroup, name);
        }

        ///<summary>
        /// Deletes certain question group
        ///</summary>
        ///<param name="codeQuestionGroup">The code of the question group to delete</param>
        public static void DeleteQuestionGroup(int codeQuestionGroup)
        {
            dataQuestionGroup.DeleteQuestionGroup(codeQuestionGroup);
        }

        #endregion
    }
}
