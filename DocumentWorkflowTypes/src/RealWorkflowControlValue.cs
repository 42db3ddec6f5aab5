/*
 * Wraps a nullable float as a workflow control value and formats it with invariant-style en-US
 * rules, so the text form does not depend on the current culture.
 */
using System.Globalization;

namespace DocumentWorkflow.Types
{
    public class RealWorkflowControlValue : WorkflowControlValue
    {
        private float? _value;

        public float? Value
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
            {
                // "G" with en-US always uses a dot separator, so 1.5f becomes "1.5" even where the
                // local culture would write "1,5".
                return Value.Value.ToString("G",CultureInfo.CreateSpecificCulture("en-US"));
            }
            // An empty value renders as "0.0", which the text cannot tell apart from a real zero.
            return "0.0";
        }

        public override bool HasValue()
        {
            return Value.HasValue;
        }

        public override bool AreEquals(WorkflowControlValue comparedValue)
        {
            var valueToCompare = comparedValue as RealWorkflowControlValue;
            if (valueToCompare == null)
                return false;
            // A mismatch in presence means unequal, both empty means equal, and otherwise the
            // floats are compared exactly with no tolerance.
            if (HasValue() && !valueToCompare.HasValue() || !HasValue() && valueToCompare.HasValue())
                return false;
            if (!HasValue() && !valueToCompare.HasValue())
                return true;
            return Value.Equals(valueToCompare.Value);
        }

    }
}
