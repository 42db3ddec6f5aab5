/*
 * Workflow control of type AnalyticalDescriptionDocument that starts visible and whose ToString
 * returns an empty string.
 */
namespace DocumentWorkflow.Types
{
    public class AnalyticalDescriptionDocumentControl : WorkflowControl
    {
        public AnalyticalDescriptionDocumentControl()
        {
            Visible = true;
        }

        public override ControlType GetControlType()
        {
            return ControlType.AnalyticalDescriptionDocument;
        }

        public override string ToString()
        {
            return "";
        }
    }
}
