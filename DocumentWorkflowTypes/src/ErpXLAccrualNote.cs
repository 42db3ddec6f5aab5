/*
 * Models an accrual note as an ERP document whose header and item properties carry comparison
 * labels. It also has value objects for calculating totals. ToCalculateValues extracts each item's
 * income and expenditure into a plain values object. MergeWithCalculationResult copies back only
 * the totals, through the change-notifying setters.
 */
using System.Collections.Generic;
using System.Linq;

namespace DocumentWorkflow.Types
{
    public class ErpXLAccrualNote : ErpXLDocument
    {
        private AccrualNote _accountingNoteDocumentType;
        private IdWithName _accountingNoteSeries;
        private decimal _totalIncome;
        private decimal _totalExpenditure;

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
        /// Items are compared element by element through their own Compare attributes.
        /// </summary>
        [CompareEnumerable("Elementy", CompareEnumerableMode.CompareAttributes, "Różna ilość elementów", "Element {0}", true)]
        public IList<ErpXLAccrualNoteItem> Items { get; set; }

    }

    public class ErpXLAccrualNoteItemValues
    {
        public decimal Income { get; set; }
        public decimal Expenditure { get; set; }
    }

    public class ErpXLAccrualNoteValues
    {
        public decimal TotalIncome { get; set; }
        public decimal TotalExpenditure { get; set; }
        public IEnumerable<ErpXLAccrualNoteItemValues> Items { get; set; }
    }

    public static class ErpXLAccrualNoteExtensions
    {
        /// <summary>
        /// Totals in the result stay 0; only item amounts are filled. Null Items leaves
        /// result.Items null. Example: items (10, 0) and (5, 3) give two value entries with those
        /// amounts.
        /// </summary>
        public static ErpXLAccrualNoteValues ToCalculateValues(this ErpXLAccrualNote erpXLAccrualNote)
        {
            var result = new ErpXLAccrualNoteValues();
            if (erpXLAccrualNote.Items != null)
                result.Items = erpXLAccrualNote.Items.Select(item => new ErpXLAccrualNoteItemValues
                {
                    Income = item.Income,
                    Expenditure = item.Expenditure
                }).ToList();
            return result;
        }

        /// <summary>
        /// Item values in the result are ignored; only TotalIncome and TotalExpenditure are
        /// written, each raising a change notification.
        /// </summary>
        public static void MergeWithCalculationResult(this ErpXLAccrualNote erpXLAccrualNote,
            ErpXLAccrualNoteValues result)
        {
            erpXLAccrualNote.TotalIncome = result.TotalIncome;
            erpXLAccrualNote.TotalExpenditure = result.TotalExpenditure;
        }
    }
}
