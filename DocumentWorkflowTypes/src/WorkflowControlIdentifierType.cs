/*
 * Byte-sized kind of control identifier, either integer or text.
 */
namespace DocumentWorkflow.Types
{
    public enum WorkflowControlIdentifierType : byte
    {
        Int = 0,
        Text = 1
    }
}
