/*
 * Pairs differences found in the ERP document with differences in its analytical description. Both
 * are created empty, so a fresh summary is empty.
 */
namespace DocumentWorkflow.Types
{
    public class ErpXLDocumentAndOAComparisonSummary
    {
        public ErpXLDocumentAndOAComparisonSummary()
        {
            DocumentDifferences = new ErpXLDocumentComparisonSummary();
            AnalyticalDescriptionDifferences = new ErpXLDocumentComparisonSummary();
        }
        public ErpXLDocumentComparisonSummary DocumentDifferences { get; set; }
        public ErpXLDocumentComparisonSummary AnalyticalDescriptionDifferences { get; set; }



        /// <summary>
        /// True only when both parts report no differences. A null part makes this throw.
        /// </summary>
        public bool IsEmpty
        {
            get { return DocumentDifferences.IsEmpty && AnalyticalDescriptionDifferences.IsEmpty; }
        }
    }
}
