/*
 * Named entity that a calculated control can reference as an input.
 */
namespace DocumentWorkflow.Types
{
    public interface IUsableForCalculatingWorkflowControl : IEntity
    {
        string Name { get; set; }
    }
}
