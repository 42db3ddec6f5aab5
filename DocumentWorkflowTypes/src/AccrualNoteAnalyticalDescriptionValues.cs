/*
 * Carries the amounts of an accrual note analytical description. Income and expenditure each have
 * a total, line, element-line, remaining and element-remaining figure, and per-item values go in
 * Items. It holds data only and does no calculation.
 */
using System.Collections.Generic;

namespace DocumentWorkflow.Types
{
    public class AccrualNoteAnalyticalDescriptionValues : AnalyticalDescriptionValues
    {
        public decimal TotalIncome { get; set; }

        public decimal LinesIncome { get; set; }

        public decimal ElementLinesIncome { get; set; }

        public decimal RemainingIncome { get; set; }

        public decimal ElementRemainingIncome { get; set; }

        public decimal TotalExpenditure { get; set; }

        public decimal LinesExpenditure { get; set; }

        public decimal ElementLinesExpenditure { get; set; }

        public decimal RemainingExpenditure { get; set; }

        public decimal ElementRemainingExpenditure { get; set; }

        public IEnumerable<AccrualNoteAnalyticalDescriptionItemValues> Items { get; set; }
    }
}
