/*
 * Holds a nullable date and time, calls OnValueChanged only when the assigned value differs, and
 * compares by type and null state before comparing the dates.
 */
namespace DocumentWorkflow.Types
{
    using System;

    public class DateTimeWorkflowControlValue : WorkflowControlValue
    {
        private DateTime? _value;

        public DateTime? Value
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
            // When Value is null, the nullable's ToString returns an empty string instead of
            // throwing; otherwise the format follows the current culture.
            return Value.ToString();
        }

        public override bool HasValue()
        {
            return Value != null;
        }

        public override bool AreEquals(WorkflowControlValue comparedValue)
        {
            var wcv = comparedValue as DateTimeWorkflowControlValue;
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
