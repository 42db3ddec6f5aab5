/*
 * Prepares a commercial document for an external price calculation and writes the results back.
 * ToCalculateValues copies each item's quantity, price and tax rate, plus the document's inherited
 * price type, into a values object. MergeWithCalculationResult then copies the returned totals
 * onto the document and, for each item, the net and gross amounts. The two calls are meant to be
 * used in that order around the calculation.
 */
using System.Collections.Generic;
using System.Linq;

namespace DocumentWorkflow.Types
{
    public class ErpXLCommercialDocument : ErpXLUniversalDocument
    {
        public ErpXLCommercialDocument()
        {
            // Items starts as an empty list, so ToCalculateValues yields an empty item list rather
            // than null unless a caller later sets Items to null.
            Items = new List<ErpXLCommercialDocumentItem>();

            // New commercial documents default to two-digit price precision.
            PricePrecision2Digits = true;
        }

        [CompareEnumerable("Elementy", CompareEnumerableMode.CompareAttributes, "Różna ilość elementów", "Element {0}",
            true)]
        public IList<ErpXLCommercialDocumentItem> Items { get; set; }

        public bool PricePrecision2Digits { get; set; }
    }

    public class ErpXLCommercialDocumentItemValues
    {
        public decimal Quantity { get; set; }
        public decimal Price { get; set; }
        /// <summary>
        /// A missing tax rate stays null here and in the matching done by
        /// MergeWithCalculationResult.
        /// </summary>
        public decimal? TaxRate { get; set; }
        public decimal NetAmount { get; set; }
        public decimal GrossAmount { get; set; }
        public decimal TaxAmount { get; set; }
        public decimal CorrectionDocumentAmount { get; set; }
        public int Position { get; set; }
    }

    public class ErpXLCommercialDocumentValues
    {
        public decimal TotalNetAmount { get; set; }
        public decimal TotalGrossAmount { get; set; }
        public PriceType PriceType { get; set; }
        public bool? DiscountsCalculatedFromPrice { get; set; }
        public int? DocumentType { get; set; }
        public IEnumerable<ErpXLCommercialDocumentItemValues> Items { get; set; }
    }

    public static class ErpXLCommercialDocumentExtensions
    {
        /// <summary>
        /// Copies quantity, price and tax rate per item plus the price type; amounts are left for
        /// the calculation to fill.
        /// </summary>
        public static ErpXLCommercialDocumentValues ToCalculateValues(
            this ErpXLCommercialDocument erpXLCommercialDocument)
        {
            var result = new ErpXLCommercialDocumentValues();
            // When Items is null, result.Items also stays null, and the merge then skips every
            // item update.
            if (erpXLCommercialDocument.Items != null)
                result.Items = erpXLCommercialDocument.Items.Select(item => new ErpXLCommercialDocumentItemValues
                {
                    Quantity = item.Quantity,
                    Price = item.Price,
                    TaxRate = item.TaxRate == null ? (decimal?) null : item.TaxRate.Value
                }).ToList();
            // The price type is copied even when there are no items; DiscountsCalculatedFromPrice
            // and DocumentType stay null.
            result.PriceType = erpXLCommercialDocument.PriceType;
            return result;
        }

        public static void MergeWithCalculationResult(this ErpXLCommercialDocument erpXLCommercialDocument,
            ErpXLCommercialDocumentValues result)
        {
            // The totals are written first and without any check, so they change even when no item
            // finds a matching result row.
            erpXLCommercialDocument.TotalNetAmount = result.TotalNetAmount;
            erpXLCommercialDocument.TotalGrossAmount = result.TotalGrossAmount;
            if (erpXLCommercialDocument.Items != null && result.Items != null)
                foreach (var documentItem in erpXLCommercialDocument.Items)
                {
                    // Items are matched on quantity, price and tax rate, so two identical rows
                    // both take the first matching result row.
                    var valuesItem =
                        result.Items.FirstOrDefault(
                            i =>
                                i.Quantity == documentItem.Quantity && i.Price == documentItem.Price &&
                                i.TaxRate == (documentItem.TaxRate == null ? (decimal?) null : documentItem.TaxRate.Value));
                    // Items with no matching result keep their previous amounts.
                    if (valuesItem != null)
                    {
                        // Only net and gross are taken from the result row. For example, an item
                        // with quantity 2, price 10 and no tax rate takes its amounts from the
                        // first result row with those same three values.
                        documentItem.NetAmount = valuesItem.NetAmount;
                        documentItem.GrossAmount = valuesItem.GrossAmount;
                    }
                }
        }
    }
}
