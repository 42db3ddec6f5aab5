/*
 * Holds the selected item of a list control and notifies both the workflow ValueChanged event and
 * the Caliburn property change when the selection really changes. A placeholder item with Id 0 and
 * no Name is treated like no selection.
 */
using Caliburn.Micro;

namespace DocumentWorkflow.Types
{
    public class ListWorkflowControlValue : WorkflowControlValue
    {

        private ListControlValue _value;

        public ListControlValue Value
        {
            get { return _value; }
            set
            {
                if (_value == value)
                    return;
                // Swapping an Id 0, nameless placeholder for null is not treated as a change, so
                // no events fire.
                if (value == null && _value != null && _value.Id == 0 && _value.Name == null)
                    return;
                // The reverse swap, from null to such a placeholder, is likewise ignored and
                // leaves _value null.
                if ((_value == null) && (value != null) && (value.Id == 0) && (value.Name == null))
                    return;

                _value = value;
                OnValueChanged();
                // Raised after OnValueChanged so workflow listeners run before bound views
                // refresh.
                NotifyOfPropertyChange(() => Value);
            }
        }

        public override bool AreEquals(WorkflowControlValue comparedValue)
        {
            var valueToCompare = comparedValue as ListWorkflowControlValue;
            if (valueToCompare == null)
                return false;
            if ((Value == null && valueToCompare.Value != null) || (Value != null && valueToCompare.Value == null))
                return false;
            if (Value == null && valueToCompare.Value == null)
                return true;
            // Only the item Id is compared; two items with Id 5 but different names are equal.
            return Value.Id.Equals(valueToCompare.Value.Id);
        }

        public override bool HasValue()
        {
            // A selected item with an Id but an empty Name still counts as empty.
            return Value != null && !string.IsNullOrEmpty(Value.Name);
        }

        public override string ToString()
        {
            return HasValue() ? Value.Name : "";
        }
    }
}
