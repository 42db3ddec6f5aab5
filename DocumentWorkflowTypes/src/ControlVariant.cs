/*
 * Declares control variants valued 1 through 8; a default enum value of 0 matches no member.
 */
namespace DocumentWorkflow.Types
{
    public enum ControlVariant
    {
        Normal = 1,
        Generate = 2,
        ConfirmOfContent = 3,
        ConfirmOfIntegrityAndAccounts = 4, // Potwierdzenie spójności i prawidłowości księgowania
        MapToErpControl = 5,
        ERPContract = 6,
        ERPArticle = 7,
        ERPDocument = 8
    }
}
