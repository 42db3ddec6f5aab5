/*
 * Reports whether a control needs the content confirmation or the integrity-and-accounts
 * confirmation.
 */
namespace DocumentWorkflow.Types
{
    public interface IDocumentConfirmableControl
    {
        bool HasRequiredContentConfirmTerms();
        bool HasRequiredIntegrityAndAccountsConfirmTerms();
    }
}
