namespace Jalterio.Meltetec.BusinessRules
{
    /// <summary>
    /// A question constituted of a title and the answer of the question
    /// </summary>
    public class ProfilQuestion
    {
        // Question question of the profile
        private string question;

        // Answer to the question
        private string answer;

        /// <summary>
        /// Constructor of a question constituted of a title and the answer of the question
        /// </summary>
        /// <param name="question">Title of the question</param>
        /// <param name="answer">Answer to the question</param>
        public ProfilQuestion(string question, string answer)
        {
            // Only the two strings are stored; no check is made for null or empty values.
            this.question = question;
            this.answer = answer;
        }

        /// <summary>
        /// Gets or sets the question of the profile
        /// </summary>
        public string Question
        {
            get { return question; }
            set { question = value; }
        }

        /// <summary>
        /// Gets or sets the answer to the question
        /// </summary>
        public string Answer
        {
            get { return answer; }
            set { answer = value; }
        }
    }
}
