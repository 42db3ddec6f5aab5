/*
 * Pairs an ERP document and a child document with an id, a company name and an analytical
 * description.
 */
namespace DocumentWorkflow.Types
{
    public class ErpXLDocumentWithAD
    {
        public int? Id { get; set; }
        public ErpXLDocument ChildDocument { get; set; }
        public ErpXLDocument Document { get; set; }
        //Extras
        public string CompanyName { get; set; }
        public AnalyticalDescription AnalyticalDescription { get; set; }
    }
}
