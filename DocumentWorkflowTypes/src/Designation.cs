/*
 * Marks an item as first, last or neither, with None as the default zero.
 */
namespace DocumentWorkflow.Types
{
    public enum Designation
    {
        None = 0,
        First = 1,
        Last = 2,
    }
}
