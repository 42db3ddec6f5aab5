/*
 * Department item that also records whether it has child items.
 */
namespace DocumentWorkflow.Types
{
    public class DepartmentTreeSummary : DepartmentSummary
    {
        public bool HasChildren { get; set; }
    }
}
