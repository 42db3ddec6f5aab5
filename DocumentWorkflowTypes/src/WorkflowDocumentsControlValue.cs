/*
 * Holds the list of linked documents for a control and raises ValueChanged both when the
 * collection is replaced and when items are added, removed or moved in it. Equality compares the
 * lists item by item in order.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;

namespace DocumentWorkflow.Types
{
    public class WorkflowDocumentsControlValue : WorkflowControlValue
    {
        public ObservableCollection<WorkflowDocumentSummary> _workflowDocuments { get; set; }

        public ObservableCollection<WorkflowDocumentSummary> WorkflowDocuments
        {
            get { return _workflowDocuments; }
            set
            {
                // The old collection is detached so it no longer raises this value's event.
                if (_workflowDocuments != null)
                {
                    _workflowDocuments.CollectionChanged -= _workflowDocuments_CollectionChanged;
                }
                _workflowDocuments = value;
                // The assigned collection must be non-null, since it is subscribed right away.
                _workflowDocuments.CollectionChanged += _workflowDocuments_CollectionChanged;
                // Replacing the collection counts as a value change, even if the new list has the
                // same items.
                this.OnValueChanged();
            }
        }

        private void _workflowDocuments_CollectionChanged(object sender,
            NotifyCollectionChangedEventArgs e)
        {
            this.OnValueChanged();
        }
        public WorkflowDocumentsControlValue()
        {
            // Assigned through the property so the collection starts subscribed and never null.
            WorkflowDocuments = new ObservableCollection<WorkflowDocumentSummary>();
        }

        public override bool HasValue()
        {
            // Any linked document makes the value non-empty.
            return this.WorkflowDocuments.Count > 0;
        }

        public override bool AreEquals(WorkflowControlValue comparedValue)
        {
            if ((comparedValue == null) || !(comparedValue is WorkflowDocumentsControlValue))
                return false;
            // SequenceEqual uses each summary's Equals, so order matters: [A, B] against [B, A]
            // gives false, while items match by Id.
            return
                this.WorkflowDocuments.SequenceEqual((comparedValue as WorkflowDocumentsControlValue).WorkflowDocuments);
        }
    }
}
