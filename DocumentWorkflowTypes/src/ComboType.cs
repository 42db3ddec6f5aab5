/*
 * Chooses between a standard combo box and a searchable one.
 */
namespace DocumentWorkflow.Types
{
    public enum ComboType
    {
        Standard = 0,
        Search = 1,
    }
}
