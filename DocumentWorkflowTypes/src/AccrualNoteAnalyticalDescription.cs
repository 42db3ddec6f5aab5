/*
 * Holds ten decimal figures of an accrual note's analytical description, in an income set and an
 * expenditure set. Each set has a total, lines, element lines, remaining and element remaining
 * figure. Each property stores what it is given and raises a change notification for itself alone.
 * None is derived from another, rounded or checked here, so whoever fills the description must set
 * every figure it needs; changing one leaves the others untouched.
 */
namespace DocumentWorkflow.Types
{
    public class AccrualNoteAnalyticalDescription : AnalyticalDescription
    {
        /// <summary>
        /// Income figures; the five expenditure fields below mirror them one for one.
        /// </summary>
        private decimal _totalIncome;
        private decimal _linesIncome;
        private decimal _elementLinesIncome;
        private decimal _remainingIncome;
        private decimal _elementRemainingIncome;
        /// <summary>
        /// Expenditure figures; no field or setter links them to the income ones.
        /// </summary>
        private decimal _totalExpenditure;
        private decimal _linesExpenditure;
        private decimal _elementLinesExpenditure;
        private decimal _remainingExpenditure;
        private decimal _elementRemainingExpenditure;

        /// <summary>
        /// Unlike the total VAT amount in UniversalAnalyticalDescription, this value is stored
        /// exactly as passed, with no rounding to two places.
        /// </summary>
        public decimal TotalIncome
        {
            get
            {
                return _totalIncome;
            }
            set
            {
                _totalIncome = value;
                NotifyOfPropertyChange(() => TotalIncome);
            }
        }

        public decimal LinesIncome
        {
            get
            {
                return _linesIncome;
            }
            set
            {
                _linesIncome = value;
                NotifyOfPropertyChange(() => LinesIncome);
            }
        }

        /// <summary>
        /// The Element variants have separate fields, so setting LinesIncome neither changes
        /// ElementLinesIncome nor raises its notification.
        /// </summary>
        public decimal ElementLinesIncome
        {
            get
            {
                return _elementLinesIncome;
            }
            set
            {
                _elementLinesIncome = value;
                NotifyOfPropertyChange(() => ElementLinesIncome);
            }
        }
        /// <summary>
        /// Stored independently of TotalIncome and LinesIncome; any relation among the three must
        /// be kept by whoever sets them, not by this setter.
        /// </summary>
        public decimal RemainingIncome
        {
            get
            {
                return _remainingIncome;
            }
            set
            {
                _remainingIncome = value;
                NotifyOfPropertyChange(() => RemainingIncome);
            }
        }

        public decimal ElementRemainingIncome
        {
            get
            {
                return _elementRemainingIncome;
            }
            set
            {
                _elementRemainingIncome = value;
                NotifyOfPropertyChange(() => ElementRemainingIncome);
            }
        }

        /// <summary>
        /// Same pattern as TotalIncome: a plain store, one notification and no rounding.
        /// </summary>
        public decimal TotalExpenditure
        {
            get
            {
                return _totalExpenditure;
            }
            set
            {
                _totalExpenditure = value;
                NotifyOfPropertyChange(() => TotalExpenditure);
            }
        }

        public decimal LinesExpenditure
        {
            get
            {
                return _linesExpenditure;
            }
            set
            {
                _linesExpenditure = value;
                NotifyOfPropertyChange(() => LinesExpenditure);
            }
        }

        public decimal ElementLinesExpenditure
        {
            get
            {
                return _elementLinesExpenditure;
            }
            set
            {
                _elementLinesExpenditure = value;
                NotifyOfPropertyChange(() => ElementLinesExpenditure);
            }
        }

        public decimal RemainingExpenditure
        {
            get
            {
                return _remainingExpenditure;
            }
            set
            {
                _remainingExpenditure = value;
                NotifyOfPropertyChange(() => RemainingExpenditure);
            }
        }

        public decimal ElementRemainingExpenditure
        {
            get
            {
                return _elementRemainingExpenditure;
            }
            set
            {
                _elementRemainingExpenditure = value;
                NotifyOfPropertyChange(() => ElementRemainingExpenditure);
            }
        }
    }
}
