/*
 * One differing field, with its value on each side as text.
 */
namespace DocumentWorkflow.Types
{
    public class ErpXLDocumentComparisonItem
    {
        public string Field { get; set; }
        public string ErpXLValue { get; set; }
        public string NODValue { get; set; }
    }
}
