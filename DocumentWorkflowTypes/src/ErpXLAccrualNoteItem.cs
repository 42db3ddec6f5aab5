/*
 * One accrual note line. Only Symbol, Income, Expenditure and Description carry comparison labels,
 * so Id and Position are not compared.
 */
namespace DocumentWorkflow.Types
{
    public class ErpXLAccrualNoteItem
    {
        public int? Id { get; set; }
        public int Position { get; set; }
        [Compare("Symbol")]
        public AccountingNoteSymbol Symbol { get; set; }
        [Compare("Przychód")]
        public decimal Income { get; set; }
        [Compare("Rozchód")]
        public decimal Expenditure { get; set; }
        [Compare("Opis")]
        public string Description { get; set; }
    }
}
