/*
 * A company structure position entity with a name and a shortcut.
 */
namespace DocumentWorkflow.Types
{
    public interface ICompanyStructurePosition : IEntity
    {
        string Name { get; set; }

        string Shortcut { get; set; }
    }
}
