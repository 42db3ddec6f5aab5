/*
 * Workflow control value that ties a document and its child document to an analytical description.
 * It carries ids, numbers, confirmation and accounting flags, a document state, and a comparison
 * result as text and as a summary. It counts as filled only when its own Id is positive. The two
 * comparison properties notify through this class's own PropertyChanged event; the other
 * properties do not notify.
 */
using System.ComponentModel;

namespace DocumentWorkflow.Types
{
    public class AnalyticalDescriptionWorkflowControlValue : WorkflowControlValue, INotifyPropertyChanged, IHasDocumentConfirmsProperties
    {
        private int _id;

        /// <summary>
        /// The new modifier hides the base Id. Code holding a WorkflowControlValue reference
        /// therefore reads and writes the base property, not this one.
        /// </summary>
        public new int Id
        {
            get
            {
                return _id;
            }
            set
            {
                // OnValueChanged runs only on a real change; assigning the current value again
                // raises nothing.
                if (_id != value)
                {
                    _id = value;
                    OnValueChanged();
                }
            }
        }

        public int DocumentId { get; set; }
        public int ChildDocumentId { get; set; }
        public bool DocumentHasAnalyticalDescription { get; set; }
        public string DocumentNumber { get; set; }
        public string ChildDocumentNumber { get; set; }
        public bool IsConfirmedInContentTerms { get; set; }
        public bool IsConfirmedInIntegrityAndAccountsTerms { get; set; }
        public bool IsAccounted { get; set; }
        public int AccountedSchemaId { get; set; }
        public int ErpDocumentState { get; set; }

        public override bool HasValue()
        {
            // Zero and negative ids both count as no value.
            return Id > 0;
        }

        private string _documentComparisonResult;
        private ErpXLDocumentAndOAComparisonSummary _documentComparisonSummary;

        public string DocumentComparisonResult
        {
            get
            {
                return _documentComparisonResult;
            }
            set
            {
                _documentComparisonResult = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("DocumentComparisonResult"));
                }
            }
        }

        public ErpXLDocumentAndOAComparisonSummary DocumentComparisonSummary
        {
            get
            {
                return _documentComparisonSummary;
            }
            set
            {
                _documentComparisonSummary = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("DocumentComparisonSummary"));
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Any compared value is reported as equal.
        /// </summary>
        public override bool AreEquals(WorkflowControlValue comparedValue)
        {
            return true;
        }
    }
}
