/*
 * Wraps a string as a workflow control value in which null and the empty string are treated as the
 * same empty state for both change detection and emptiness.
 */
using System;

namespace DocumentWorkflow.Types
{
    public class TextWorkflowControlValue : WorkflowControlValue
    {

        private string _value;

        public string Value
        {
            get { return _value; }
            set
            {
                // Null and "" compare equal here, so switching between them raises no
                // ValueChanged.
                if ((_value ?? "") != (value ?? ""))
                {
                    _value = value;
                    OnValueChanged();
                }
            }
        }

        public override string ToString()
        {
            // May return null when no text has been set.
            return Value;
        }

        public override bool HasValue()
        {
            return !string.IsNullOrEmpty(Value);
        }

        public override bool AreEquals(WorkflowControlValue comparedValue)
        {
            var valueToCompare = comparedValue as TextWorkflowControlValue;
            if (valueToCompare == null)
                return false;
            if (HasValue() && !valueToCompare.HasValue() || !HasValue() && valueToCompare.HasValue())
                return false;
            if (!HasValue() && !valueToCompare.HasValue())
                return true;
            // String.Equals is ordinal and case-sensitive, so "abc" and "ABC" differ.
            return Value.Equals(valueToCompare.Value);
        }
    }
}
