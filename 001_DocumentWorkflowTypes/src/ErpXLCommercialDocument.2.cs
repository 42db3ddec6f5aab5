using System.Collections.Generic;

namespace DocumentWorkflow.Types
{
    public class ErpXLCommercialDocument : ErpXLUniversalDocument
    {
        public ErpXLCommercialDocument()
        {
            Items = new List<ErpXLCommercialDocumentItem>();

            // New commercial documents default to two-digit price precision.
            PricePrecision2Digits = true;
        }

        [CompareEnumerable("Elementy", CompareEnumerableMode.CompareAttributes, "Różna ilość elementów", "Element {0}",
            true)]
        public IList<ErpXLCommercialDocumentItem> Items { get; set; }

        public bool PricePrecision2Digits { get; set; }
    }
}
