/*
 * Base for document types exchanged with the ERP side: it holds header data such as number,
 * customer, payer, currency, VAT register, series and price type, plus a set of Support flags.
 * Most setters store the value and raise a property-change notification through NotifyObject so
 * that bound views refresh. The payer is kept in step with PayerSettings: assigning a payer pushes
 * its type and central flag into the settings, and SetPayerType clears a payer that no longer
 * matches. PayerSettings is created in the constructor, so it already exists before any payer is
 * assigned.
 */
using System;
using System.Runtime.Serialization;

namespace DocumentWorkflow.Types
{
    /// <summary>
    /// KnownType lists the concrete subclasses so a data contract serializer can read and write
    /// them wherever a member is typed as this abstract class.
    /// </summary>
    [KnownType(typeof(ErpXLUniversalDocument))]
    [KnownType(typeof(ErpXLSalesDocument))]
    [KnownType(typeof(ErpXLPurchasingDocument))]
    [KnownType(typeof(ErpXLAccrualNote))]
    public abstract class ErpXLDocument : NotifyObject
    {
        public string Number { get; set; }
        public PayerSettings PayerSettings { get; set; }
        public int? DocumentId { get; set; }
        public int? CompanyId { get; set; }
        public bool MappingDisabled { get; set; }
        public bool DiscountsCalculatedFromPrice { get; set; }
        public bool SupportForeignCurrency { get; set; }
        public bool SupportDocumentSeries { get; set; }
        public bool SupportCustomer { get; set; }
        public bool SupportPayer { get; set; }
        public bool SupportVatRegister { get; set; }
        public bool SupportWarehouse { get; set; }
        public bool SupportSourceWarehouse { get; set; }
        public bool SupportPayerAddress { get; set; }
        public bool SupportVatDeduction { get; set; }
        public bool SupportPriceType { get; set; }
        public bool SupportPriceTypeChange { get; set; }

        private ErpCustomerSummary _customer;
        [Compare("Kontrahent")]
        public ErpCustomerSummary Customer
        {
            get { return _customer; }
            set
            {
                _customer = value;
                NotifyOfPropertyChange(() => Customer);
            }
        }

        private ErpPayerSummary _payer;
        [Compare("Płatnik")]
        public ErpPayerSummary Payer
        {
            get { return _payer; }
            // A non-null payer first copies its Type and IsCentral into PayerSettings and is then
            // stored; null skips the settings call and leaves the settings as they were.
            set
            {
                if (value != null)
                    PayerSettings.SetType(value.Type, value.IsCentral);

                _payer = value;
                NotifyOfPropertyChange(() => Payer);
            }
        }

        private ContractorAddress _payerAddress;
        public ContractorAddress PayerAddress
        {
            get { return _payerAddress; }
            set
            {
                _payerAddress = value;
                NotifyOfPropertyChange(() => PayerAddress);
            }
        }

        private string _currency;
        [Compare("Waluta")]
        public string Currency
        {
            get { return _currency; }
            set
            {
                // Notifies only on a real change; strings compare by content, so reassigning the
                // same currency code raises nothing.
                if (_currency != value)
                {
                    _currency = value;
                    NotifyOfPropertyChange(() => Currency);
                }
            }
        }

        private VatRegister _vatRegister;
        [Compare("Rejestr Vat")]
        public VatRegister VatRegister
        {
            get { return _vatRegister; }
            set
            {
                _vatRegister = value;
                NotifyOfPropertyChange(() => VatRegister);
            }
        }

        private IdWithName _documentSeries;
        [Compare("Seria dokumentu")]
        public IdWithName DocumentSeries
        {
            get { return _documentSeries; }
            set
            {
                // IdWithName does not overload ==, so this is a reference check: a new instance
                // with the same Id and Name still counts as a change and notifies.
                if (_documentSeries != value)
                {
                    _documentSeries = value;
                    NotifyOfPropertyChange(() => DocumentSeries);
                }
            }
        }

        private VatDeduction? _vatDeduction;
        public VatDeduction? VatDeduction
        {
            get { return _vatDeduction; }
            set
            {
                if (_vatDeduction != value)
                {
                    _vatDeduction = value;
                    NotifyOfPropertyChange(() => VatDeduction);
                }
            }
        }

        public PriceType _priceType;
        public PriceType PriceType
        {
            get { return _priceType; }
            set
            {
                _priceType = value;
                NotifyOfPropertyChange(() => PriceType);
            }
        }

        /// <summary>
        /// DocumentTypeId and SplitPayment are plain stored values; unlike the properties above,
        /// they raise no change notification.
        /// </summary>
        private int _documentTypeId;
        [Compare("Typ dokumentu")]
        public int DocumentTypeId
        {
            get
            {
                return _documentTypeId;
            }

            set
            {
                _documentTypeId = value;
            }
        }

        private int _splitPayment;
        public int SplitPayment
        {
            get
            {
                return _splitPayment;
            }

            set
            {
                _splitPayment = value;
            }
        }
        public ErpXLDocument()
        {
            PayerSettings = new PayerSettings();
        }

        /// <summary>
        /// Updates PayerSettings, then drops the current payer if it no longer fits. Example: a
        /// central payer of type T followed by SetPayerType(T, false) differs on IsCentral, so
        /// Payer becomes null; the setter skips SetType for null and raises a notification.
        /// </summary>
        public void SetPayerType(PayerType type, bool isCentral)
        {
            PayerSettings.SetType(type, isCentral);

            if (Payer != null)
            {
                if (Payer.Type != type || Payer.IsCentral != isCentral)
                    Payer = null;
            }
        }
    }
}
