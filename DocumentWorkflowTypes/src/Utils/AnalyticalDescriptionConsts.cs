/*
 * Text keys naming income and expenditure documents in analytical descriptions.
 */
namespace DocumentWorkflow.Types.Utils
{
    public static class AnalyticalDescriptionConsts
    {
        public const string DocumentIncome = "dokument_przychód";
        public const string DocumentExpenditure = "dokument_rozchód";
    }
}
