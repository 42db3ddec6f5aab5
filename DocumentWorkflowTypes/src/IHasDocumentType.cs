/*
 * Contract for objects that carry a document type as a plain integer.
 */
namespace DocumentWorkflow.Types
{
    public interface IHasDocumentType
    {
        int Type { get; set; }
    }
}
