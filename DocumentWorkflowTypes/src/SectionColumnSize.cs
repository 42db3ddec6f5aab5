/*
 * Width of a section column, with Adjust as the default zero.
 */
namespace DocumentWorkflow.Types
{
    public enum SectionColumnSize
    {
        Adjust = 0,
        Small = 1,
        Medium = 2,
        Large = 3,
    }
}
