/*
 * Holds an ERP document reference as a numeric Id, a text IdText and a display Number, plus
 * confirmation, accounting and state fields. Id and IdText changes call OnValueChanged, Number
 * only notifies its own property, and AreEquals always returns true.
 */
namespace DocumentWorkflow.Types
{
    public class ErpDocumentWorkflowControlValue : WorkflowControlValue, IHasDocumentConfirmsProperties
    {
        private int _id;

        public int Id
        {
            get { return _id; }
            set
            {
                // Id is guarded against reassignment, while IdText below is not.
                if (_id == value) return;
                _id = value;
                OnValueChanged();
            }
        }

        private string idText;

        public string IdText
        {
            get { return idText; }
            set
            {
                // Every IdText assignment calls OnValueChanged, even when the text is unchanged.
                idText = value;
                OnValueChanged();
            }
        }

        private string _number;

        public string Number
        {
            get { return _number; }
            set
            {
                _number = value;
                // Number raises a property-change notice for itself rather than OnValueChanged, so
                // changing it is not treated as a value change.
                NotifyOfPropertyChange(() => Number);
            }
        }

        public override string ToString()
        {
            return Number;
        }

        public override bool HasValue()
        {
            // The value is set when Id is positive or IdText is non-empty, so an Id of 0 with
            // empty IdText counts as unset.
            return Id > 0 || !(string.IsNullOrEmpty(IdText));
        }

        public override bool AreEquals(WorkflowControlValue comparedValue)
        {
            return true;
        }

        /// <summary>
        /// Is confirmed in Content terms
        /// </summary>
        public bool IsConfirmedInContentTerms { get; set; }

        /// <summary>
        /// Is confirmed in Integrity and Accounts terms
        /// </summary>
        public bool IsConfirmedInIntegrityAndAccountsTerms { get; set; }

        /// <summary>
        /// Is accounted
        /// </summary>
        public bool IsAccounted { get; set; }

        /// <summary>
        /// Id schematu księgowego
        /// </summary>
        public int AccountedSchemaId { get; set; }

        /// <summary>
        /// Aktualny stan
        /// </summary>
        public int ErpDocumentState { get; set; }
    }
}
