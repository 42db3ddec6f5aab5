/*
 * Describes how a list is initialised: an id and name, an init type, an optional SQL query and an
 * optional custom list id, each raising a notification on every assignment.
 */
namespace DocumentWorkflow.Types
{
    public class ListInitType : NotifyObject
    {
        private int _id;
        public int Id
        {
            get { return _id; }
            set
            {
                _id = value;
                NotifyOfPropertyChange(() => Id);
            }
        }

        private string _name;
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                NotifyOfPropertyChange(() => Name);
            }
        }

        private WorkflowControlInitType _initType;
        public WorkflowControlInitType InitType
        {
            get { return _initType; }
            set
            {
                _initType = value;
                NotifyOfPropertyChange(() => InitType);
            }
        }

        private string _sqlQuery;
        public string SqlQuery
        {
            get { return _sqlQuery; }
            set
            {
                _sqlQuery = value;
                NotifyOfPropertyChange(() => SqlQuery);
            }
        }

        private int? _customListId;
        public int? CustomListId
        {
            get { return _customListId; }
            set
            {
                _customListId = value;
                NotifyOfPropertyChange(() => CustomListId);
            }
        }

        /// <summary>
        /// Equality uses Id alone, so two entries with the same Id but different names or queries
        /// are equal; subclasses also pass the type check.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || !(obj is ListInitType))
                return false;

            return ((ListInitType)obj).Id == Id;
        }

        /// <summary>
        /// Hashes Id only, so it agrees with Equals: entries that are equal by Id share a hash.
        /// </summary>
        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
    }
}
