namespace DocumentWorkflow.Types
{
    public static class ProductSummaryExtensions
    {
        public static bool IsAvistaProduct(this ProductSummary product)
        {
            return product.Id == 0;
        }
    }
}
