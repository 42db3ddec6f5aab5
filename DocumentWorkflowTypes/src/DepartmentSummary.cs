/*
 * Department item that adds nothing to the company structure base.
 */
namespace DocumentWorkflow.Types
{
    public class DepartmentSummary : CompanyStructureItemSummary
    {
    }
}
