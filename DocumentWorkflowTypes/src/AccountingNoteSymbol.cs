/*
 * Named accounting note symbol with a description and a kind, stored as income 2 or expenditure 1.
 */
namespace DocumentWorkflow.Types
{
    public class AccountingNoteSymbol : IdWithName
    {
        public AccountingNoteSymbolType Type { get; set; }
        public string Description { get; set; }

        public enum AccountingNoteSymbolType
        {
            income = 2, //Przychodowa
            expenditure = 1, //Kosztowa
        }
    }
}
