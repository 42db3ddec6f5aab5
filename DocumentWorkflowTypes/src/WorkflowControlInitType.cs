/*
 * Enumerates initialization kinds valued 0 to 7; None, being 0, is the enum's default.
 */
namespace DocumentWorkflow.Types
{
    public enum WorkflowControlInitType
    {
        None = 0,
        SqlQuery = 1,
        SqlXLQuery = 2,
        OqlERPQuery = 3,
        SqlQueryStringKey = 4,
        OqlERPQueryStringKey = 5,
        CsScript = 6,
        ErpDocument = 7,
    }
}
