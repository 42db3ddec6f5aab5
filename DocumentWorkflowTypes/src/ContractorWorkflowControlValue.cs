/*
 * Holds a contractor as a nullable Id and a display Name. Only an Id change calls OnValueChanged,
 * and only Id decides HasValue and AreEquals, while ToString returns Name.
 */
namespace DocumentWorkflow.Types
{
    public class ContractorWorkflowControlValue : WorkflowControlValue
    {
        private int? _id;

        /// <summary>
        /// Identyfikator tabeli z której została pobrana wartość
        /// </summary>
        public int? Id
        {
            get { return _id; }
            set
            {
                // Reassigning the current Id, null included, returns early so that no change is
                // reported.
                if (_id == value) return;
                _id = value;
                OnValueChanged();
            }
        }

        private string _name;

        public string Name
        {
            get { return _name; }
            set
            {
                // Name is stored without calling OnValueChanged, so renaming alone is not a value
                // change.
                if (_name != value)
                {
                    _name = value;
                }
            }
        }

        public override string ToString()
        {
            return Name;
        }

        public override bool HasValue()
        {
            return Id != null;
        }

        public override bool AreEquals(WorkflowControlValue comparedValue)
        {
            // A null or foreign type gives false, and two unset Ids count as equal; otherwise the
            // Ids are compared, so 3 and 4 give false.
            var wcv = comparedValue as ContractorWorkflowControlValue;
            if (wcv == null)
                return false;
            if (HasValue() && !wcv.HasValue())
                return false;
            if (!HasValue() && wcv.HasValue())
                return false;
            if (!HasValue() && !wcv.HasValue())
                return true;
            return Id.Equals(wcv.Id);
        }
    }
}
