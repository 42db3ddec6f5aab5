/*
 * Wraps a nullable integer as a workflow control value, raising ValueChanged only when the stored
 * number actually changes. Emptiness and equality treat null as its own state, distinct from zero.
 */
namespace DocumentWorkflow.Types
{
    public class IntWorkflowControlValue : WorkflowControlValue
    {
        private int? _value;

        public int? Value
        {
            get { return _value; }
            set
            {
                if (_value != value)
                {
                    _value = value;
                    OnValueChanged();
                }
            }
        }

        public override string ToString()
        {
            if (Value.HasValue)
                return Value.ToString();
            // An empty value renders as "0", so the text alone cannot tell null from a real zero.
            return "0";
        }

        public override bool HasValue()
        {
            return Value.HasValue;
        }

        public override bool AreEquals(WorkflowControlValue comparedValue)
        {
            var valueToCompare = comparedValue as IntWorkflowControlValue;
            if (valueToCompare == null)
                return false;
            // If only one side holds a number they differ; if neither does they are equal;
            // otherwise the numbers are compared, so null versus 0 gives false.
            if (HasValue() && !valueToCompare.HasValue() || !HasValue() && valueToCompare.HasValue())
                return false;
            if (!HasValue() && !valueToCompare.HasValue())
                return true;
            return Value.Equals(valueToCompare.Value);
        }
    }
}
