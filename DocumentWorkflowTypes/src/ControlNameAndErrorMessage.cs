/*
 * Pairs a control name with an error message. ToString joins them with ": ", so "Amount" and
 * "required" give "Amount: required".
 */
namespace DocumentWorkflow.Types
{
    public class ControlNameAndErrorMessage
    {
        public string ControlName { get; set; }
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Leaves both strings null.
        /// </summary>
        public ControlNameAndErrorMessage()
        {
        }

        public ControlNameAndErrorMessage(string controlName, string errorMessage)
        {
            ControlName = controlName;
            ErrorMessage = errorMessage;
        }

        public override string ToString()
        {
            return ControlName + ": " + ErrorMessage;
        }
    }
}
