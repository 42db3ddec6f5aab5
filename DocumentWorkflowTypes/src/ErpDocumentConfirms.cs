/*
 * Confirmation and accounting status of one ERP document, keyed by document id, type and company.
 * It has no behavior of its own.
 */
namespace DocumentWorkflow.Types
{
    public class ErpDocumentConfirms
    {
        public int ErpDocumentId { get; set; }
        public int ErpDocumentType { get; set; }
        public int ErpCompanyId { get; set; }
        public bool IsConfirmedContentTerms { get; set; }
        public bool IsConfirmedIntegrityAndAccountsTerms { get; set; }
        public bool IsAccounted { get; set; }
        public int AccountedSchemaId { get; set; }
        public int ErpDocumentState { get; set; }
    }
}
