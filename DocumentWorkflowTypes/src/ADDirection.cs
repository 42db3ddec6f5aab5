/*
 * Signed direction of a document movement: expenditure -1, income +1, unknown 0.
 */
namespace DocumentWorkflow.Types
{
    public enum ADDirection
    {
        Expenditure = -1, // rozchód
        income = 1, // przychód
        Unknown = 0 // nieokreślony
    }
}
