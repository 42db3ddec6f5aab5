/*
 * Workflow control that reports ControlType.Url and displays itself as [Url] followed by its
 * quoted Name.
 */
namespace DocumentWorkflow.Types
{
    /// <summary>
    /// Kontrolka typu "Adres url"
    /// </summary>
    public class UrlWorkflowControl : WorkflowControl
    {
        public override ControlType GetControlType()
        {
            return ControlType.Url;
        }

        public override string ToString()
        {
            return string.Format("[Url] \"{0}\"", Name);
        }
    }
}
