/*
 * List elements whose order is kept in a settable integer Position.
 */
namespace DocumentWorkflow.Types
{
    public interface IReorderableListElement
    {
        int Position { get; set; }
    }
}
