/*
 * Plain holder for a message, a title and an integer flag, with no change notification and no
 * checks on the values.
 */
namespace DocumentWorkflow.Types
{
    public class MessageWithFlag
    {
        private string _message;

        public string Message
        {
            get { return _message; }
            set { _message = value; }
        }

        private int _flag;

        public int Flag
        {
            get { return _flag; }
            set { _flag = value; }
        }


        public string Title { get; set; }
    }
}
