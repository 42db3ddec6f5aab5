/*
 * Holds the amounts of a universal analytical description as net and VAT pairs: total, lines,
 * element lines, remaining and element remaining. Each WithVat property is computed on read as the
 * net amount plus its VAT amount when IncludeVat is on, or the net amount alone when it is off.
 * Every setter stores its value and raises notifications for itself and for each computed total
 * that reads it. Bound views therefore refresh the totals without the totals being stored.
 */
using System;
using DocumentWorkflow.Types;

namespace DocumentWorkflow.Types
{
    public class UniversalAnalyticalDescription : AnalyticalDescription
    {
        /// <summary>
        /// Switches every WithVat total between net only and net plus VAT.
        /// </summary>
        private bool _includeVat;
        /// <summary>
        /// Net amounts; each pairs with the VAT field of matching name, for example _linesAmount
        /// with _linesVatAmount.
        /// </summary>
        private decimal _totalAmount;
        private decimal _linesAmount;
        private decimal _elementLinesAmount;
        private decimal _remainingAmount;
        private decimal _elementRemainingAmount;
        private decimal _linesVatAmount;
        private decimal _elementLinesVatAmount;
        private decimal _totalVatAmount;
        private decimal _remainingVatAmount;
        private decimal _elementRemainingVatAmount;

        public bool IncludeVat
        {
            get
            {
                return _includeVat;
            }
            set
            {
                // All five WithVat totals read this flag, so all five must be notified when it
                // changes.
                _includeVat = value;
                NotifyOfPropertyChange(() => IncludeVat);
                NotifyOfPropertyChange(() => TotalAmountWithVat);
                NotifyOfPropertyChange(() => LinesAmountWithVat);
                NotifyOfPropertyChange(() => ElementLinesAmountWithVat);
                NotifyOfPropertyChange(() => RemainingAmountWithVat);
                NotifyOfPropertyChange(() => ElementRemainingAmountWithVat);
            }
        }

        public decimal TotalAmount
        {
            get
            {
                return _totalAmount;
            }
            set
            {
                _totalAmount = value;
                NotifyOfPropertyChange(() => TotalAmount);
                // Notifying only TotalAmount would leave a bound TotalAmountWithVat showing the
                // old sum. Any new input to a computed total needs the same second call.
                NotifyOfPropertyChange(() => TotalAmountWithVat);
            }
        }

        public decimal LinesAmount
        {
            get
            {
                return _linesAmount;
            }
            set
            {
                _linesAmount = value;
                NotifyOfPropertyChange(() => LinesAmount);
                NotifyOfPropertyChange(() => LinesAmountWithVat);
            }
        }
        public decimal ElementLinesAmount
        {
            get
            {
                return _elementLinesAmount;
            }
            set
            {
                _elementLinesAmount = value;
                NotifyOfPropertyChange(() => ElementLinesAmount);
                NotifyOfPropertyChange(() => ElementLinesAmountWithVat);
            }
        }

        public decimal RemainingAmount
        {
            get
            {
                return _remainingAmount;
            }
            set
            {
                _remainingAmount = value;
                NotifyOfPropertyChange(() => RemainingAmount);
                NotifyOfPropertyChange(() => RemainingAmountWithVat);
            }
        }

        public decimal ElementRemainingAmount
        {
            get
            {
                return _elementRemainingAmount;
            }
            set
            {
                _elementRemainingAmount = value;
                NotifyOfPropertyChange(() => ElementRemainingAmount);
                NotifyOfPropertyChange(() => ElementRemainingAmountWithVat);
            }
        }

        public decimal LinesVatAmount
        {
            get
            {
                return _linesVatAmount;
            }
            set
            {
                _linesVatAmount = value;
                NotifyOfPropertyChange(() => LinesVatAmount);
                NotifyOfPropertyChange(() => LinesAmountWithVat);
            }
        }

        public decimal ElementLinesVatAmount
        {
            get
            {
                return _elementLinesVatAmount;
            }
            set
            {
                _elementLinesVatAmount = value;
                NotifyOfPropertyChange(() => ElementLinesVatAmount);
                NotifyOfPropertyChange(() => ElementLinesAmountWithVat);
            }
        }

        public decimal TotalVatAmount
        {
            get
            {
                return _totalVatAmount;
            }
            set
            {
                // Only the total VAT amount is rounded when stored, to two places with halves away
                // from zero: 12.345 becomes 12.35 and -12.345 becomes -12.35. The lines, remaining
                // and element VAT amounts keep what they are given.
                _totalVatAmount = decimal.Round(value, 2, MidpointRounding.AwayFromZero);
                NotifyOfPropertyChange(() => TotalVatAmount);
                NotifyOfPropertyChange(() => TotalAmountWithVat);
            }
        }

        public decimal RemainingVatAmount
        {
            get
            {
                return _remainingVatAmount;
            }
            set
            {
                _remainingVatAmount = value;
                NotifyOfPropertyChange(() => RemainingVatAmount);
                NotifyOfPropertyChange(() => RemainingAmountWithVat);
            }
        }

        public decimal ElementRemainingVatAmount
        {
            get
            {
                return _elementRemainingVatAmount;
            }
            set
            {
                _elementRemainingVatAmount = value;
                NotifyOfPropertyChange(() => ElementRemainingVatAmount);
                NotifyOfPropertyChange(() => ElementRemainingAmountWithVat);
            }
        }

        public decimal TotalAmountWithVat
        {
            get
            {
                // TotalAmount 100 and TotalVatAmount 23 give 123 with IncludeVat on, and 100 with
                // it off.
                return _totalAmount + (IncludeVat ? _totalVatAmount : decimal.Zero);
            }
        }
        public decimal LinesAmountWithVat
        {
            get
            {
                // Reads the fields directly and holds no state of its own; the LinesAmount and
                // LinesVatAmount setters are what notify it.
                return _linesAmount + (IncludeVat ? _linesVatAmount : decimal.Zero);
            }
        }
        public decimal ElementLinesAmountWithVat
        {
            get
            {
                return _elementLinesAmount + (IncludeVat ? _elementLinesVatAmount : decimal.Zero);
            }
        }

        public decimal RemainingAmountWithVat
        {
            get
            {
                // RemainingAmount 40 with RemainingVatAmount 9.20 gives 49.20 with VAT included,
                // and 40 without.
                return _remainingAmount + (IncludeVat ? _remainingVatAmount : decimal.Zero);
            }
        }

        public decimal ElementRemainingAmountWithVat
        {
            get
            {
                // The element figures follow the same rule with their own fields, independent of
                // the plain ones.
                return _elementRemainingAmount + (IncludeVat ? _elementRemainingVatAmount : decimal.Zero);
            }
        }
    }
}
