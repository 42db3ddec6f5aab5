/*
 * Holds a nullable boolean and calls OnValueChanged only when a different value is assigned.
 * Comparison checks the type and the null state before the booleans themselves.
 */
namespace DocumentWorkflow.Types
{
    using System;

    public class BoolWorkflowControlValue : WorkflowControlValue
    {
        private bool? _value;

        public bool? Value
        {
            get { return _value; }
            set
            {
                if (_value == value) return;
                _value = value;
                OnValueChanged();
            }
        }

        /// <summary>
        /// Encodes the three states as text: null gives "-1", false gives "0" and true gives "1".
        /// </summary>
        public override string ToString()
        {
            if (Value == null)
                return "-1";

            if (Value.Value == false)
                return "0";

            return "1";
        }

        public override bool HasValue()
        {
            return Value != null;
        }

        public override bool AreEquals(WorkflowControlValue comparedValue)
        {
            // A null argument or another value type gives false, and two unset values count as
            // equal.
            var wcv = comparedValue as BoolWorkflowControlValue;
            if (wcv == null)
                return false;
            if (HasValue() && !wcv.HasValue())
                return false;
            if (!HasValue() && wcv.HasValue())
                return false;
            if (!HasValue() && !wcv.HasValue())
                return true;
            return Value.Equals(wcv.Value);
        }
    }
}
