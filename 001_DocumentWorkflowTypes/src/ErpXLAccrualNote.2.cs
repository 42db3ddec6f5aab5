using System.Collections.Generic;

namespace DocumentWorkflow.Types
{
    public class ErpXLAccrualNote : ErpXLDocument
    {
        private AccrualNote _accountingNoteDocumentType;
        private IdWithName _accountingNoteSeries;
        private decimal _totalIncome;
        private decimal _totalExpenditure;

        /// <summary>
        /// The Compare labels are the field captions used in comparison results.
        /// </summary>
        [Compare("Rodzaj dokumentu źródłowego")]
        public AccrualNote AccountingNoteDocumentType
        {
            get { return _accountingNoteDocumentType; }
            set
            {
                _accountingNoteDocumentType = value; 
                NotifyOfPropertyChange(() => AccountingNoteDocumentType);
            }
        }

        [Compare("Seria")]
        public IdWithName AccountingNoteSeries
        {
            get { return _accountingNoteSeries; }
            set
            {
                _accountingNoteSeries = value;
                NotifyOfPropertyChange(() => AccountingNoteSeries);
            }
        }

        [Compare("Razem przychód")]
        public decimal TotalIncome
        {
            get { return _totalIncome; }
            set
            {
                _totalIncome = value;
                NotifyOfPropertyChange(() => TotalIncome);
            }
        }

        [Compare("Razem rozchód")]
        public decimal TotalExpenditure
        {
            get { return _totalExpenditure; }
            set
            {
                _totalExpenditure = value;
                NotifyOfPropertyChange(() => TotalExpenditure);
            }
        }

        /// <summary>
        /// Items are compared attribute by attribute; a different item count is reported with its
        /// own message.
        /// </summary>
        [CompareEnumerable("Elementy", CompareEnumerableMode.CompareAttributes, "Różna ilość elementów", "Element {0}", true)]
        public IList<ErpXLAccrualNoteItem> Items { get; set; }

    }
}
