/*
 * Collects header differences, per-element differences and free-text messages from a comparison.
 * All three lists start empty.
 */
using System.Collections.Generic;

namespace DocumentWorkflow.Types
{
    public class ErpXLDocumentComparisonSummary
    {
        public ErpXLDocumentComparisonSummary()
        {
            HeaderDifferences = new List<ErpXLDocumentComparisonItem>();
            ElementDifferences = new List<ErpXLDocumentElementComparisonItem>();
            Messages = new List<string>();
        }
        public IList<ErpXLDocumentComparisonItem> HeaderDifferences { get; set; }
        public IList<ErpXLDocumentElementComparisonItem> ElementDifferences { get; set; }
        public IList<string> Messages { get; set; }


        /// <summary>
        /// Any single header difference, element difference or message makes the summary non-empty.
        /// </summary>
        public bool IsEmpty
        {
            get { return HeaderDifferences.Count == 0 && ElementDifferences.Count == 0 && Messages.Count == 0; }
        }
    }
}
