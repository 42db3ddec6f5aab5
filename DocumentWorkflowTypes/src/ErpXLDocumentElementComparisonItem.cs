/*
 * Differences found for one named element. The two flags mark an element present on only one side,
 * and OrphanValues holds that element's field values.
 */
using System.Collections.Generic;

namespace DocumentWorkflow.Types
{
    public class ErpXLDocumentElementComparisonItem
    {
        public ErpXLDocumentElementComparisonItem()
        {
            Differences = new List<ErpXLDocumentComparisonItem>();
            OrphanValues = new List<ErpXLDocumentOrphanItem>();
        }
        public string ElementName { get; set; }
        public IList<ErpXLDocumentComparisonItem> Differences { get; set; }
        public bool IsErpXLOrphan { get; set; }
        public bool IsNODOrphan { get; set; }
        public IList<ErpXLDocumentOrphanItem> OrphanValues { get; set; }
    }
}
