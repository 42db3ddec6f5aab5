/*
 * Keeps a list of attachment summaries, which the constructor creates empty. It counts as set once
 * the list holds an item, and AreEquals returns true for any argument.
 */
namespace DocumentWorkflow.Types
{
    using System.Collections.ObjectModel;

    public class AttachmentWorkflowControlValue : WorkflowControlValue
    {
        public AttachmentWorkflowControlValue()
        {
            this.Items = new ObservableCollection<AttachmentSummary>();
        }

        public override bool HasValue()
        {
            return this.Items.Count > 0;
        }

        public ObservableCollection<AttachmentSummary> Items { get; set; }

        public override bool AreEquals(WorkflowControlValue comparedValue)
        {
            return true;
        }
    }
}
