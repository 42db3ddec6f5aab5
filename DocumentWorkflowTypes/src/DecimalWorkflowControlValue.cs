namespace DocumentWorkflow.Types
{
    using System;

    /// <summary>
    /// Holds a nullable decimal that is kept rounded to two places. OnValueChanged fires only when
    /// the rounded result differs, and ToString uses an invariant-style en-US form with "0.0" for
    /// unset.
    /// </summary>
    public class DecimalWorkflowControlValue : WorkflowControlValue
    {
        private decimal? _value;

        public decimal? Value
        {
            get { return _value; }
            set
            {
                // Rounding happens before the change check. For example, 1.005 is stored as 1.01
                // with rounding away from zero, and a later assignment of 1.014 also rounds to
                // 1.01, so it raises no change.
                if (value != null)
                    value = Math.Round((decimal) value, 2, MidpointRounding.AwayFromZero);

                if (_value != value)
                {
                    _value = value;
                    OnValueChanged();
                }
            }
        }

        /// <summary>
        /// Zwraca łącznie wartość typu decimal oraz zero jeżeli nie zaszła żadna zmiana (Value == null)
        /// </summary>
        public override string ToString()
        {
            if (Value != null)
                return Value.Value.ToString("G", System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));

            return "0.0";
        }

        public override bool HasValue()
        {
            return Value != null;
        }

        public override bool AreEquals(WorkflowControlValue comparedValue)
        {
            var wcv = comparedValue as DecimalWorkflowControlValue;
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
