/*
 * Whether prices are net, zero, or gross, one.
 */
namespace DocumentWorkflow.Types
{
    public enum PriceType
    {
        Net = 0, // netto
        Gross = 1 // brutto
    }
}
