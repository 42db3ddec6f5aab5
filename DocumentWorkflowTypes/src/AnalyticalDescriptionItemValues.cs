/*
 * Figures for one analytical item: percent, amount, VAT amount, the document element's position,
 * and flags marking element or VAT-element lines.
 */
namespace DocumentWorkflow.Types
{
    public class AnalyticalDescriptionItemValues
    {
        public decimal Percent { get; set; }
        public decimal Amount { get; set; }
        public decimal VatAmount { get; set; }
        public int DocumentElementPosition { get; set; }
        public bool IsElement { get; set; }
        public bool IsVatElement { get; set; }
    }
}
