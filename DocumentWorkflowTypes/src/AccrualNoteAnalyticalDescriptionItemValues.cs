/*
 * Per-item analytical values for accrual notes, adding a position type and element income and
 * expenditure to the base values.
 */
namespace DocumentWorkflow.Types
{
    public class AccrualNoteAnalyticalDescriptionItemValues : AnalyticalDescriptionItemValues
    {
        public AccrualNotePositionType PositionType { get; set; }
        public decimal DocumentElementIncome { get; set; }
        public decimal DocumentElementExpenditure { get; set; }
    }
}
