/*
 * Holds a message object as a control value; only its Message text decides emptiness and display,
 * and equality checks always report a match.
 */
namespace DocumentWorkflow.Types
{
    public class MessageControlValue : WorkflowControlValue
    {
        private MessageWithFlag _value;

        public MessageWithFlag Value
        {
            get { return _value; }
            set
            {
                // Change is detected by reference, so assigning the same object after mutating it
                // raises no event.
                if (_value != value)
                {
                    _value = value;
                    OnValueChanged();
                }
            }
        }

        public override bool HasValue()
        {
            return this.Value != null && !string.IsNullOrEmpty(this.Value.Message);
        }

        public override string ToString()
        {
            return HasValue() ? this.Value.Message : string.Empty;
        }

        public override bool AreEquals(WorkflowControlValue comparedValue)
        {
            // Any compared value, including another type or null, is reported equal.
            return true;
        }
    }
}
