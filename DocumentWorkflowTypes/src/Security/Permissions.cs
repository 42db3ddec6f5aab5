/*
 * Permission names as string constants, each equal to its own identifier, so checks by constant
 * and by the same literal text agree. No constant refers to or includes another; each is a
 * separate text value.
 */
namespace DocumentWorkflow.Types.Security
{
    public static class Permissions
    {
        public const string Administrator = "Administrator";
        public const string DeleteDocument = "DeleteDocument";
        public const string CreateDocumentFromScan = "CreateDocumentFromScan";
        public const string AutoCreateDocuments = "AutoCreateDocuments";
        /// <summary>
        /// LoginHelper tests this same text as a literal with IsInRole to choose the ERP login data
        /// source, so the value must stay as it is for that check to match.
        /// </summary>
        public const string UseOwnXLLogin = "UseOwnXLLogin";
        public const string CanPrintPreview = "CanPrintPreview";
        public const string CanPrintOutboxBook = "CanPrintOutboxBook";
        public const string CanExportListToSpreadsheet = "CanExportListToSpreadsheet";
        public const string BackToListAfterPropagate = "BackToListAfterPropagate";
        public const string NavigateToNextAfterPropagate = "NavigateToNextAfterPropagate";
        public const string ModificationOfDocumentNumber = "ModificationOfDocumentNumber";
        public const string CanCreateDashboards = "CanCreateDashboards";
        public const string CanPreviewDashboards = "CanPreviewDashboards";
        public const string CanConfirmContentTerms = "CanConfirmContentTerms";
        public const string CanConfirmIntegrityAndAccountsTerms = "CanConfirmIntegrityAndAccountsTerms";
        public const string RunERPInTheBackground = "RunERPInTheBackground";
        public const string StandardPrintout = "StandardPrintout";
        public const string DefaultFullScreen = "DefaultFullScreen";
        public const string LastSet = "LastSet";
        public const string AlwaysExpanded = "AlwaysExpanded";
        public const string AlwaysCollapsed = "AlwaysCollapsed";
        public const string DocumentWorkflow = "DocumentWorkflow";
        public const string DocumentWorkflowAndDocumentManager = "DocumentWorkflowAndDocumentManager";
        public const string MessageOnWorkflowDetailsClosing = "MessageOnWorkflowDetailsClosing";
    }
}
