/*
 * An ERP customer summary with payer and series data and a default tax rate. Equality and hashing
 * use Id and Acronym, and ToString shows Name.
 */
namespace DocumentWorkflow.Types
{
    public class ErpCustomerSummary
    {
        private Tax _defaultTaxRate;

        /// <summary>
        /// Goes through the property setter, so the stored rate is never null after construction.
        /// </summary>
        public ErpCustomerSummary()
        {
            DefaultTaxRate = new Tax();
        }

        public int Id { get; set; }
        public string Acronym { get; set; }
        public string Name { get; set; }
        public int PayerId { get; set; }
        public string PayerName { get; set; }
        public int PayerType { get; set; }
        public bool PayerIsCentral { get; set; }
        public int SeriesId { get; set; }
        public string SeriesName { get; set; }

        public Tax DefaultTaxRate
        {
            get { return _defaultTaxRate; }
            // Stores a new Tax constructed from the assigned value rather than the assigned
            // instance itself.
            set { _defaultTaxRate = new Tax(value); }
        }

        /// <summary>
        /// Reads and writes the Id of the stored Tax instance, so it changes whatever object
        /// DefaultTaxRate currently returns.
        /// </summary>
        public int DefaultTaxRateId
        {
            get { return DefaultTaxRate.Id; }
            set { DefaultTaxRate.Id = value; }
        }

        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
                return false;

            var summary = obj as ErpCustomerSummary;
            return Id == summary.Id && Acronym == summary.Acronym;
        }

        public override int GetHashCode()
        {
            // Consistent with Equals. Id 5 and acronym "X" hash the string "5_X".
            return string.Format("{0}_{1}", Id, Acronym).GetHashCode();
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
