/*
 * One field and value of an element that exists on only one side.
 */
namespace DocumentWorkflow.Types
{
    public class ErpXLDocumentOrphanItem
    {
        public string Field { get; set; }
        public string Value { get; set; }
    }
}
