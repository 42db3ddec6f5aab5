/*
 * Adds an ERP document preview flag to objects that carry a company id.
 */
namespace DocumentWorkflow.Types
{
    public interface IHasCanPreviewERPDocument : IHasCompanyId
    {
        bool CanPreviewERPDocument { get; set; }
    }
}
