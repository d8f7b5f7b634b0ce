/*
 * Holds one question's settings as plain values. The constructor copies its nine arguments into
 * fields unchanged, and each property reads or replaces one field directly. No value is checked,
 * derived or looked up, so whatever a caller passes, including null strings or zero and negative
 * codes, is stored and returned as given.
 */
namespace Jalterio.Meltetec.BusinessRules
{
    // The Question class
    public class Question
    {

        #region Attributes

        /// <summary>
        /// Neither code is checked for range or uniqueness here.
        /// </summary>
        private int codeQuestion;
        private int codeQuestionGroup;                            

        private string title;
        private string questionStatement;        

        /// <summary>
        /// Any string is accepted; no list of allowed response types is enforced in this class.
        /// </summary>
        private string responseType;               
        private int codeValueList;
        private string defaultValue;

        /// <summary>
        /// Only stored; nothing here sorts questions by this value or stops two questions sharing
        /// it.
        /// </summary>
        private int order;        
        private bool mandatoryResponse;

        #endregion

        #region Constructors

        // constructor
        public Question(int codeQuestion, int codeQuestionGroup,
            string title, string questionStatement, 
            string responseType, int codeValueList, string defaultValue,
            int order, bool mandatoryResponse)
        {
            // Strings are kept by reference as passed, so a null argument stays null in the
            // property.
            this.codeQuestion = codeQuestion;
            this.codeQuestionGroup = codeQuestionGroup;
            this.title = title;
            this.questionStatement = questionStatement;
            this.responseType = responseType;
            this.codeValueList = codeValueList;
            this.defaultValue = defaultValue;
            this.order = order;
            this.mandatoryResponse = mandatoryResponse;

        }

        #endregion

        #region Getters and Setters

        public int CodeQuestion
        {
            get { return codeQuestion; }
            set { codeQuestion = value; }
        }

        public int CodeQuestionGroup
        {
            get { return codeQuestionGroup; }
            set { codeQuestionGroup = value; }
        }

        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        public string QuestionStatement
        {
            get { return questionStatement; }
            set { questionStatement = value; }
        }

        public string ResponseType
        {
            get { return responseType; }
            set { responseType = value; }
        }

        public int CodeValueList
        {
            get { return codeValueList; }
            set { codeValueList = value; }
        }

        public string DefaultValue
        {
            get { return defaultValue; }
            set { defaultValue = value; }
        }

        public int Order
        {
            get { return order; }
            set { order = value; }
        }       

        /// <summary>
        /// Only a flag; this class never checks that an answer was given.
        /// </summary>
        public bool MandatoryResponse
        {
            get { return mandatoryResponse; }
            set { mandatoryResponse = value; }
        }

        #endregion
    }
}
