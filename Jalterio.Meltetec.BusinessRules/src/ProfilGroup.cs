using System.Collections;

namespace Jalterio.Meltetec.BusinessRules
{
    /// <summary>
    /// Defines a group of questions
    /// </summary>
    public class ProfilGroup
    {
        // Title that identifies the group of questions
        private string title;

        // ArrayList of all questions and their answers belonging to the title
        private ArrayList questions = new ArrayList();

        /// <summary>
        /// Constructor for a group of questions with their answers
        /// </summary>
        /// <param name="title">Title that identifies the group of questions</param>
        public ProfilGroup(string title)
        {
            this.title = title;
        }

        /// <summary>
        /// Constructor for a group of questions with their answers
        /// </summary>
        /// <param name="title">Title that identifies the group of questions</param>
        /// <param name="questions">List of questions belonging to the title</param>
        public ProfilGroup(string title, ProfilQuestion[] questions)
        {
            this.title = title;
            // The items are copied, so later changes to the caller's array do not affect the
            // group; a null array throws.
            for (int i = 0; i < questions.Length; i++)
            {
                this.questions.Add(questions[i]);
            }
        }

        /// <summary>
        /// Adds a question to the group
        /// </summary>
        /// <param name="question">The question to add</param>
        public void AddQuestion(ProfilQuestion question)
        {
            questions.Add(question);
        }

        /// <summary>
        /// Gets the title of the group of questions
        /// </summary>
        public string Title
        {
            get { return title; }
        }

        /// <summary>
        /// Gets the list of questions belonging of the group of questions
        /// </summary>
        public ArrayList Questions
        {
            // The caller gets the live list, so changes to it alter the group.
            get { return questions; }
        }
    }
}
