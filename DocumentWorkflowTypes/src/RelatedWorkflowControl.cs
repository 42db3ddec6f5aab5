/*
 * Wraps a WorkflowControl for list display; an Id of -1 marks an empty entry, which cannot be
 * removed.
 */
namespace DocumentWorkflow.Types
{
    public class RelatedWorkflowControl : NotifyObject, IEntity, IAdvancedListViewElement
    {
        private int _id;
        private WorkflowControl _control;

        public int RelationId { get; set; }

        /// <summary>
        /// Setting Id also notifies IsEmpty and CanRemove, because both are computed from it.
        /// </summary>
        public int Id
        {
            get { return _id; }
            set
            {
                _id = value;
                NotifyOfPropertyChange(() => Id);
                NotifyOfPropertyChange(() => IsEmpty);
                NotifyOfPropertyChange(() => CanRemove);
            }
        }

        public bool IsEmpty
        {
            get { return Id == -1; }
        }

        public bool CanRemove
        {
            get { return !IsEmpty; }
        }

        /// <summary>
        /// Setting Control also notifies Name, which is read from it.
        /// </summary>
        public WorkflowControl Control
        {
            get { return _control; }
            set
            {
                _control = value;
                NotifyOfPropertyChange(() => Control);
                NotifyOfPropertyChange(() => Name);
            }
        }

        /// <summary>
        /// Name and DisplayName read through from Control and give an empty string when there is
        /// none; their setters discard the value.
        /// </summary>
        public string Name
        {
            get
            {
                if (Control == null)
                    return "";
                return Control.Name;
            }
            set { }
        }

        public string DisplayName
        {
            get
            {
                if (Control == null)
                    return "";
                return Control.DisplayName;
            }
            set { }
        }

        public override string ToString()
        {
            return DisplayName + " (" + Name + ")";
        }

        /// <summary>
        /// This is a shallow copy, so the clone shares the same Control instance.
        /// </summary>
        public RelatedWorkflowControl Clone()
        {
            return (RelatedWorkflowControl)MemberwiseClone();
        }
    }
}
