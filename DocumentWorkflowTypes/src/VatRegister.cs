/*
 * Adds to an id-and-name entry whether a pattern type is required, a purchase type and a VAT
 * deduction.
 */
namespace DocumentWorkflow.Types
{
    public class VatRegister : IdWithName
    {
        public bool TypeOfPatternIsRequired { get; set; }

        public int PurchaseTypeId { get; set; }

        public VatDeduction VatDeduction { get; set; }

    }
}
