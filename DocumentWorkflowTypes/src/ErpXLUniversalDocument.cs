/*
 * Universal document that adds a purchase type, a single tax rate and net and gross totals to the
 * base header, each raising a change notification for bound views.
 */
namespace DocumentWorkflow.Types
{
    public class ErpXLUniversalDocument : ErpXLDocument
    {
        private IdWithName _purchaseType;
        [Compare("Rodzaj zakupu")]
        public IdWithName PurchaseType
        {
            get { return _purchaseType; }
            set
            {
                // Notifies on every assignment, even when the same instance is assigned again.
                _purchaseType = value;
                NotifyOfPropertyChange(() => PurchaseType);
            }
        }

        private Tax _taxRate;
        [Compare("Stawka VAT")]
        public Tax TaxRate
        {
            get { return _taxRate; }
            set
            {
                if (_taxRate != value)
                {
                    _taxRate = value;
                    NotifyOfPropertyChange(() => TaxRate);
                }
            }
        }

        private decimal _totalNetAmount;
        [Compare("Razem netto")]
        public decimal TotalNetAmount
        {
            get { return _totalNetAmount; }
            set
            {
                // Decimal equality ignores scale, so setting 10.00 over a stored 10.0 counts as no
                // change: the old value stays and nothing is notified.
                if (_totalNetAmount != value)
                {
                    _totalNetAmount = value;
                    NotifyOfPropertyChange(() => TotalNetAmount);
                }
            }
        }

        private decimal _totalGrossAmount;
        [Compare("Razem brutto")]
        public decimal TotalGrossAmount
        {
            get { return _totalGrossAmount; }
            set
            {
                // Same change check as the net total above.
                if (_totalGrossAmount != value)
                {
                    _totalGrossAmount = value;
                    NotifyOfPropertyChange(() => TotalGrossAmount);
                }
            }
        }
    }
}
