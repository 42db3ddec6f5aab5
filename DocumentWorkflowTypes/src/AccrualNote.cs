/*
 * Named accrual note with a kind, a company and an ordinal. Its Numer reads and writes the
 * inherited Id, so the two always hold one value.
 */
namespace DocumentWorkflow.Types
{
    public class AccrualNote : IdWithName
    {
        public AccrualNoteType Typ { get; set; }
        public int Firma { get; set; }
        public int Lp { get; set; }
        public int Numer
        {
            get
            {
                return Id;
            }
            set
            {
                Id = value;
            }
        }

        public enum AccrualNoteType
        {
            Expenditure = 1,
            Income = 2,
            ExpenditureAndIncome = 3,
            /// <summary>
            /// Zero, so a Typ that was never set reads as Undefined.
            /// </summary>
            Undefined = 0
        }
    }
}
