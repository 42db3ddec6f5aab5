/*
 * Treats a product summary whose Id is 0 as the IsBrararenProduct case.
 */
namespace DocumentWorkflow.Types
{
    public static class ProductSummaryExtensions
    {
        public static bool IsBrararenProduct(this ProductSummary product)
        {
            return product.Id == 0;
        }
    }
}
