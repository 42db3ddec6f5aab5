/*
 * Carries the amounts and VAT amounts of a universal analytical description. Each comes as a
 * total, line, element-line, remaining and element-remaining figure, and per-item values go in
 * Items. It holds data only.
 */
using System.Collections.Generic;

namespace DocumentWorkflow.Types
{
    public class UniversalAnalyticalDescriptionValues : AnalyticalDescriptionValues
    {
        public decimal TotalAmount { get; set; }

        public decimal LinesAmount { get; set; }

        public decimal ElementLinesAmount { get; set; }

        public decimal TotalVatAmount { get; set; }

        public decimal LinesVatAmount { get; set; }

        public decimal ElementLinesVatAmount { get; set; }

        public decimal RemainingAmount { get; set; }

        public decimal ElementRemainingAmount { get; set; }

        public decimal RemainingVatAmount { get; set; }

        public decimal ElementRemainingVatAmount { get; set; }

        public IEnumerable<UniversalAnalyticalDescriptionItemValues> Items { get; set; }
    }
}
