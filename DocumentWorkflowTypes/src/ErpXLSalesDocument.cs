/*
 * Sales document type; it adds no members to the commercial document it extends.
 */
namespace DocumentWorkflow.Types
{
    public class ErpXLSalesDocument : ErpXLCommercialDocument
    {

    }
}
