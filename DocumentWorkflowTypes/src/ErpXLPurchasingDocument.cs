/*
 * Purchasing document whose tax total is derived on each read: gross 123 minus net 100 gives 23.
 */
namespace DocumentWorkflow.Types
{
    public class ErpXLPurchasingDocument : ErpXLCommercialDocument
    {
        public decimal TotalTaxAmount
        {
            get
            {
                return TotalGrossAmount - TotalNetAmount;
            }
        }
    }
}
