/*
 * Which ERP document item field a value maps to, with None as zero.
 */
namespace DocumentWorkflow.Types
{
    public enum ErpDocumentMappedField
    {
        None = 0,
        Article = 1,
        Name = 2,
        MeasurementUnit = 3,
        Amount = 4,
        Price = 5,
        VatRate = 6,
    }
}
