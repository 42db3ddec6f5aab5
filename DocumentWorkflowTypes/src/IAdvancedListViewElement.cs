/*
 * Contract for list view items that have an id and name, and that report whether they are empty
 * and can be removed.
 */
namespace DocumentWorkflow.Types
{
    public interface IAdvancedListViewElement
    {
        int Id { get; set; }

        string Name { get; set; }

        bool IsEmpty { get; }

        bool CanRemove { get; }
    }
}
