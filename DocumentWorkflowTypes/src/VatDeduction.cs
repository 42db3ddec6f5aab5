/*
 * VAT deduction: yes, no or conditional; no member is zero.
 */
namespace DocumentWorkflow.Types
{
    public enum VatDeduction
    {
        Yes = 1,
        No = 2,
        Conditional = 3
    }
}
