/*
 * Holds the state of a document's two confirmations and its accounting, with the accounting schema
 * id and the ERP document state as integers.
 */
namespace DocumentWorkflow.Types
{
    public interface IHasDocumentConfirmsProperties
    {
        bool IsConfirmedInContentTerms { get; set; }
        bool IsConfirmedInIntegrityAndAccountsTerms { get; set; }
        bool IsAccounted { get; set; }
        int AccountedSchemaId { get; set; }
        int ErpDocumentState { get; set; }
    }
}
