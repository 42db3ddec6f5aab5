/*
 * Column kind in a restrictions grid: the multiline control column or the can-change-rows column.
 */
namespace DocumentWorkflow.Types
{
    public enum RestrictionsColumnType
    {
        MultilineControlColumn = 0,
        CanChangeRowsColumn = 1,
    }
}
