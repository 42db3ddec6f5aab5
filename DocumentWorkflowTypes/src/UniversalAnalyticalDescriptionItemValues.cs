/*
 * Adds a document element net amount to the analytical description item values.
 */
namespace DocumentWorkflow.Types
{
    public class UniversalAnalyticalDescriptionItemValues : AnalyticalDescriptionItemValues
    {
        public decimal DocumentElementNetAmount { get; set; }
    }
}
