/*
 * Exposes a get-only read-only flag; implementers decide how it is set.
 */
namespace DocumentWorkflow.Types
{
    public interface IReadOnly
    {
        bool ReadOnly { get; }
    }
}
