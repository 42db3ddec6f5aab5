/*
 * A change-notifying document summary identified by Id and Number. Equality and hashing both use
 * that pair, and ToString shows the number.
 */
using Caliburn.Micro;

namespace DocumentWorkflow.Types
{
    public class DocumentSummary : NotifyObject
    {
        private int _id;

        public int Id
        {
            get { return _id; }
            set
            {
                _id = value;
                NotifyOfBeforePropertyChange(() => Id);
            }
        }

        private string _number;

        public string Number
        {
            get { return _number; }
            set
            {
                _number = value;
                NotifyOfBeforePropertyChange(() => Number);
            }
        }

        public override bool Equals(object obj)
        {
            // Requires the exact same runtime type, so a derived type never equals a base
            // instance.
            if (obj == null || GetType() != obj.GetType())
                return false;

            var summary = obj as DocumentSummary;
            return Id == summary.Id && Number == summary.Number;
        }

        public override int GetHashCode()
        {
            // The hash comes from the same pair Equals uses, so equal summaries hash alike.
            return string.Format("{0}_{1}", Id, Number).GetHashCode();
        }

        public override string ToString()
        {
            return Number;
        }
    }
}
