/*
 * An ERP payer summary. Two payers are equal when both Id and payer type match, and hashing uses
 * the same pair.
 */
namespace DocumentWorkflow.Types
{
    public class ErpPayerSummary
    {
        public int Id { get; set; }
        public PayerType Type { get; set; }
        public string Name { get; set; }
        public bool IsCentral { get; set; }

        public override string ToString()
        {
            return Name;
        }

        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
                return false;

            var summary = obj as ErpPayerSummary;
            return Id == summary.Id && Type == summary.Type;
        }

        public override int GetHashCode()
        {
            // The enum formats by name, so the hash string is the id and type name joined by an
            // underscore.
            return string.Format("{0}_{1}", Id, Type).GetHashCode();
        }
    }
}
