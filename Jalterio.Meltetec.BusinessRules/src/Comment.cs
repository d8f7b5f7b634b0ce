namespace Jalterio.Meltetec.BusinessRules
{
    /// <summary>
    /// Summary description for Comment.
    /// </summary>
    public class Comment
    {
        private int codeComment;
        private string comment;

        /// <summary>
        /// Holds a database code and its text; a code of 0 is what CommentManager uses for "no
        /// comment".
        /// </summary>
        public Comment(int codeComment, string comment)
        {
            this.codeComment = codeComment;
            this.comment = comment;
        }

        /// <summary>
        /// Gets the code of the comment
        /// </summary>
        /// 
        public int CodeComment
        {
            get { return codeComment; }
        }

        /// <summary>
        /// Gets the text of the comment
        /// </summary>
        public string CommentString
        {
            get { return comment; }
            // Changing the text here changes only this object; EditComment must be called to
            // persist it.
            set { comment = value; }
        }

        public override string ToString()
        {
            // Lets the comment display directly in list controls.
            return comment;
        }
    }
}
