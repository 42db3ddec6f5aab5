/*
 * Holds a link as a URL plus display text; each part raises ValueChanged on change, and the value
 * counts as set only when both are filled.
 */
namespace DocumentWorkflow.Types
{
    public class UrlWorkflowControlValue : WorkflowControlValue
    {
        private string _url;

        public string Url
        {
            get { return _url; }
            set
            {
                if (_url != value)
                {
                    _url = value;
                    OnValueChanged();
                }
            }
        }

        private string _displayText;

        public string DisplayText
        {
            get { return _displayText; }
            set
            {
                if (_displayText != value)
                {
                    _displayText = value;
                    OnValueChanged();
                }
            }
        }

        public override string ToString()
        {
            // Shows the display text, not the URL, and returns null if none was set.
            return this.DisplayText;
        }

        public override bool HasValue()
        {
            // Either part being null or empty makes the whole value empty.
            return !string.IsNullOrEmpty(Url) && !string.IsNullOrEmpty(DisplayText);
        }

        public override bool AreEquals(WorkflowControlValue comparedValue)
        {
            // Any compared value is reported equal.
            return true;
        }
    }
}
