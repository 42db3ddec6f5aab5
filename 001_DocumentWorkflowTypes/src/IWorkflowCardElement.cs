namespace DocumentWorkflow.Types
{
    public interface IWorkflowCardElement
    {
        int Id { get; set; }

        int Position { get; set; }
    }
}
