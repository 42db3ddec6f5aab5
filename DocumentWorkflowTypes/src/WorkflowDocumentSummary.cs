/*
 * Extends a document summary with a permissions field and gives it equality by Id among objects of
 * exactly the same runtime type; a subclass adds the id of the owning control.
 */
using Caliburn.Micro;

namespace DocumentWorkflow.Types
{

    public class WorkflowDocumentSummary : DocumentSummary
    {
        int _hasPermissions;
        public int HasPermissions
        {
            get { return _hasPermissions; }
            set
            {
                _hasPermissions = value;
                NotifyOfPropertyChange(() => HasPermissions);
            }
        }
        public override bool Equals(object obj)
        {
            // The exact runtime type must match, so a plain summary never equals a WithControlId
            // instance even with the same Id.
            if (obj == null || GetType() != obj.GetType())
                return false;
            var other = (DocumentSummary)obj;
            // HasPermissions is ignored; equal Ids alone make two summaries equal.
            return Id == other.Id;
        }
    }

    public class WorkflowDocumentSummaryWithControlId : WorkflowDocumentSummary
    {
        public int ControlId { get; set; }
    }
}
