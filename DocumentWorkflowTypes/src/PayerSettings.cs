/*
 * Tracks what kind of payer applies, with a flag that splits contractors into ordinary and central
 * ones; SetType sets both, and the Type setter raises change notifications for every derived flag.
 */
using System.ComponentModel.DataAnnotations;

namespace DocumentWorkflow.Types
{
    public class PayerSettings : NotifyObject
    {
        private PayerType _type = PayerType.Contractor;
        private bool _isCentral = false;

        public PayerType Type
        {
            get { return _type; }
            private set
            {
                _type = value;
                NotifyOfPropertyChange(() => Type);
                NotifyOfPropertyChange(() => IsContractor);
                NotifyOfPropertyChange(() => IsBank);
                NotifyOfPropertyChange(() => IsOffice);
                NotifyOfPropertyChange(() => IsEmployee);
                NotifyOfPropertyChange(() => IsCentral);
                NotifyOfPropertyChange(() => IsContractorOrCentral);
            }
        }

        /// <summary>
        /// For a Contractor exactly one of IsContractor and IsCentral is true; for other types the
        /// central flag is ignored.
        /// </summary>
        public bool IsContractor => Type == PayerType.Contractor && !_isCentral;

        public bool IsBank => Type == PayerType.Bank;

        public bool IsOffice => Type == PayerType.Office;

        public bool IsEmployee => Type == PayerType.Employee;

        public bool IsCentral => Type == PayerType.Contractor && _isCentral;

        public bool IsContractorOrCentral => IsContractor || IsCentral;

        public void SetType(PayerType payerType, bool isCentral)
        {
            // Stored before Type so the notifications raised by the Type setter already see the
            // new flag.
            _isCentral = isCentral;
            Type = payerType;
        }
    }
}
