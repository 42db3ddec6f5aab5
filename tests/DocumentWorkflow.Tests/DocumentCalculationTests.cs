/*
 * Checks the amount calculations in DocumentUtils against worked figures. These cover totals of
 * ERP XL commercial documents at net and gross prices and for corrections, and income and
 * expenditure totals of accrual notes. They also cover how analytical-description splits turn
 * percents into amounts or amounts into percents, and what remains to split. Documents go through
 * ToCalculateValues, then the calculation, then MergeWithCalculationResult, which writes the
 * result back. Each calculation returns null for null input.
 */
using System.Collections.Generic;
using System.Linq;
using DocumentWorkflow.Types;
using Xunit;

namespace DocumentWorkflow.Tests
{
    public class DocumentCalculationTests
    {
        /// <summary>
        /// A null rate gives an item with no Tax object at all, not a zero rate.
        /// </summary>
        private static ErpXLCommercialDocumentItem Item(decimal quantity, decimal price, decimal? rate)
        {
            return new ErpXLCommercialDocumentItem
            {
                Quantity = quantity, Price = price, TaxRate = rate.HasValue ? new Tax { Value = rate.Value } : null
            };
        }

        [Fact]
        public void CommercialDocumentTotalsAtNetPrices()
        {
            var document = new ErpXLSalesDocument { PriceType = PriceType.Net };
            document.Items.Add(Item(2, 10.005m, 0.23m));
            document.Items.Add(Item(1, 100m, 0.08m));
            // This item is added only after the calculation, so the result has no entry for it.
            // The merge must leave its NetAmount of 99 untouched, and the totals exclude it.
            var unmatched = Item(5, 1m, 0.23m);
            unmatched.NetAmount = 99m;

            var result = DocumentUtils.CalculateErpXLCommercialDocument(document.ToCalculateValues());
            document.Items.Add(unmatched);
            document.MergeWithCalculationResult(result);

            // 20.01 + 100 net; tax 4.6023 + 8 rounded once to 12.60.
            Assert.Equal(120.01m, document.TotalNetAmount);
            Assert.Equal(132.61m, document.TotalGrossAmount);
            Assert.Equal(20.01m, document.Items[0].NetAmount);
            // Item amounts are not rounded: gross is 20.01 × 1.23 = 24.6123 to four places, while
            // the tax total is rounded.
            Assert.Equal(24.6123m, document.Items[0].GrossAmount);
            Assert.Equal(108m, document.Items[1].GrossAmount);
            Assert.Equal(99m, unmatched.NetAmount);
        }

        [Fact]
        public void CommercialDocumentTotalsAtGrossPricesRoundGrossFirst()
        {
            var document = new ErpXLPurchasingDocument { PriceType = PriceType.Gross };
            document.Items.Add(Item(1, 10m, 0.23m));
            document.Items.Add(Item(3, 3.33m, 0.23m));
            var values = document.ToCalculateValues();
            values.DiscountsCalculatedFromPrice = false;

            document.MergeWithCalculationResult(DocumentUtils.CalculateErpXLCommercialDocument(values));

            // The calculation runs 3 × 3.33 = 9.99, then 9.99 × 1.23 = 12.2877, which rounds to a
            // gross of 12.29. Net is then worked back as 12.29 / 1.23 = 9.99186991869…, kept to
            // ten places. Item 1 runs 10 × 1.23 = 12.30, and back to 10 exactly.
            Assert.Equal(12.30m, document.Items[0].GrossAmount);
            Assert.Equal(10m, document.Items[0].NetAmount);
            Assert.Equal(12.29m, document.Items[1].GrossAmount);
            Assert.Equal(9.9918699187m, document.Items[1].NetAmount);
            // Gross total is 12.30 + 12.29 = 24.59, net rounds to 19.99, and tax is the
            // difference, 24.59 − 19.99 = 4.60.
            Assert.Equal(24.59m, document.TotalGrossAmount);
            Assert.Equal(19.99m, document.TotalNetAmount);
            Assert.Equal(4.60m, document.TotalTaxAmount);
        }

        [Fact]
        public void CorrectionAmountReplacesNetAndNoRateGivesNoGross()
        {
            var values = new ErpXLCommercialDocumentValues
            {
                DocumentType = 1530,
                Items = new List<ErpXLCommercialDocumentItemValues>
                {
                    new ErpXLCommercialDocumentItemValues { Quantity = 1, Price = 80, TaxRate = 0.23m, CorrectionDocumentAmount = -50.004m },
                    new ErpXLCommercialDocumentItemValues { Quantity = 1, Price = 7, TaxRate = null }
                }
            };

            var result = DocumentUtils.CalculateErpXLCommercialDocument(values);
            var items = result.Items.ToList();

            // The correction amount −50.004 replaces quantity × price (80) as the net, rounded to
            // −50. Gross is then −50 × 1.23 = −61.5.
            Assert.Equal(-50m, items[0].NetAmount);
            Assert.Equal(-61.5m, items[0].GrossAmount);
            // With no rate the gross is 0 while the net stays 7, so tax comes out as 0 − 7 = −7.
            // The totals are net −50 + 7 = −43 and gross −61.5 + 0.
            Assert.Equal(0m, items[1].GrossAmount);
            Assert.Equal(-7m, items[1].TaxAmount);
            Assert.Equal(-43m, result.TotalNetAmount);
            Assert.Equal(-61.5m, result.TotalGrossAmount);
            Assert.Null(DocumentUtils.CalculateErpXLCommercialDocument(null));
        }

        [Fact]
        public void AccrualNoteTotalsSumIncomeAndExpenditure()
        {
            var note = new ErpXLAccrualNote
            {
                TotalIncome = 1, TotalExpenditure = 1,
                Items = new List<ErpXLAccrualNoteItem>
                {
                    new ErpXLAccrualNoteItem { Income = 100m },
                    new ErpXLAccrualNoteItem { Expenditure = 40m },
                    new ErpXLAccrualNoteItem { Income = 25.5m, Expenditure = 4.5m }
                }
            };

            note.MergeWithCalculationResult(DocumentUtils.CalculateErpXLAccrualNote(note.ToCalculateValues()));

            // The stale totals of 1 are replaced, not added to: income is 100 + 25.5 = 125.5 and
            // expenditure is 40 + 4.5 = 44.5.
            Assert.Equal(125.5m, note.TotalIncome);
            Assert.Equal(44.5m, note.TotalExpenditure);

            // A note without items resets an old total of 5 to 0.
            var empty = new ErpXLAccrualNote { TotalIncome = 5 };
            empty.MergeWithCalculationResult(DocumentUtils.CalculateErpXLAccrualNote(empty.ToCalculateValues()));
            Assert.Equal(0m, empty.TotalIncome);
            Assert.Null(DocumentUtils.CalculateErpXLAccrualNote(null));
        }

        [Fact]
        public void UniversalSplitInPercentModeFillsAmountsAndGroups()
        {
            var values = new UniversalAnalyticalDescriptionValues
            {
                PercentMode = true, TotalAmount = 200m, TotalVatAmount = 46m,
                Items = new[]
                {
                    new UniversalAnalyticalDescriptionItemValues { Percent = 25m },
                    new UniversalAnalyticalDescriptionItemValues { Percent = 50m, IsVatElement = true, VatAmount = 46m },
                    new UniversalAnalyticalDescriptionItemValues { Percent = 10m, IsElement = true, DocumentElementNetAmount = 80m },
                    new UniversalAnalyticalDescriptionItemValues { Percent = 100m, IsElement = true, IsVatElement = true, VatAmount = 18.4m, DocumentElementNetAmount = 80m }
                }
            };

            var result = DocumentUtils.CalculateUniversalAnalyticalDescription(values);

            // Plain lines take their percent of TotalAmount (25% of 200 = 50). VAT lines take it
            // of their VatAmount (50% of 46 = 23, 100% of 18.4 = 18.4). Element lines take it of
            // DocumentElementNetAmount (10% of 80 = 8).
            Assert.Equal(new[] { 50m, 23m, 8m, 18.4m }, result.Items.Select(i => i.Amount));
            // The Lines totals sum each of the four groups separately: plain, element, VAT and
            // element VAT.
            Assert.Equal(50m, result.LinesAmount);
            Assert.Equal(8m, result.ElementLinesAmount);
            Assert.Equal(23m, result.LinesVatAmount);
            Assert.Equal(18.4m, result.ElementLinesVatAmount);
            // Each remainder subtracts only its own group from the document total, and element
            // remainders use 200 as well, not 80. This gives 200 − 50 = 150, 200 − 8 = 192, 46 −
            // 23 = 23 and 46 − 18.4 = 27.6.
            Assert.Equal(150m, result.RemainingAmount);
            Assert.Equal(192m, result.ElementRemainingAmount);
            Assert.Equal(23m, result.RemainingVatAmount);
            Assert.Equal(27.6m, result.ElementRemainingVatAmount);
        }

        [Fact]
        public void UniversalSplitInAmountModeFillsPercentsAndKeepsThemOnZeroBase()
        {
            var values = new UniversalAnalyticalDescriptionValues
            {
                TotalAmount = 200m,
                Items = new[]
                {
                    new UniversalAnalyticalDescriptionItemValues { Amount = 50m },
                    new UniversalAnalyticalDescriptionItemValues { Amount = 10m, Percent = 7m, IsElement = true }
                }
            };

            var items = DocumentUtils.CalculateUniversalAnalyticalDescription(values).Items.ToList();

            // Amount mode works back the percent, 50 / 200 × 100 = 25. The element item has no
            // DocumentElementNetAmount, so its base is zero and its given 7% is kept.
            Assert.Equal(25m, items[0].Percent);
            Assert.Equal(7m, items[1].Percent);
            // The remainders are read from the input values, so the calculation writes them there:
            // 200 − 50 = 150 and 200 − 10 = 190.
            Assert.Equal(150m, values.RemainingAmount);
            Assert.Equal(190m, values.ElementRemainingAmount);
            Assert.Null(DocumentUtils.CalculateUniversalAnalyticalDescription(null));
        }

        [Fact]
        public void SplitItemAmountAndPercentUseTheLinesBase()
        {
            // Traced by effect: with neither flag set, the base is the last argument, 25% of 200 =
            // 50. With the second flag set it is the third argument, 25% of 46 = 11.5, even when
            // the fourth flag is also set. With only the fourth set it is the fifth argument, 25%
            // of 80 = 20.
            Assert.Equal(50m, DocumentUtils.CalculateUniversalAnalyticalDescriptionItemAmount(25m, false, 46m, false, 80m, 200m));
            Assert.Equal(11.5m, DocumentUtils.CalculateUniversalAnalyticalDescriptionItemAmount(25m, true, 46m, true, 80m, 200m));
            Assert.Equal(20m, DocumentUtils.CalculateUniversalAnalyticalDescriptionItemAmount(25m, false, 46m, true, 80m, 200m));
            // The percent works the same way backwards, so 40 of 80 gives 50%. A zero VAT base
            // gives 0 percent.
            Assert.Equal(50m, DocumentUtils.CalculateUniversalAnalyticalDescriptionItemPercent(40m, false, 46m, true, 80m, 200m));
            Assert.Equal(0m, DocumentUtils.CalculateUniversalAnalyticalDescriptionItemPercent(40m, true, 0m, false, 80m, 200m));
        }

        [Fact]
        public void AccrualNoteSplitSeparatesIncomeAndExpenditure()
        {
            var percent = DocumentUtils.CalculateAccrualNoteAnalyticalDescription(new AccrualNoteAnalyticalDescriptionValues
            {
                PercentMode = true, TotalIncome = 100m, TotalExpenditure = 40m,
                Items = new[]
                {
                    new AccrualNoteAnalyticalDescriptionItemValues { PositionType = AccrualNotePositionType.Income, Percent = 30m },
                    new AccrualNoteAnalyticalDescriptionItemValues { PositionType = AccrualNotePositionType.Expenditure, Percent = 50m },
                    new AccrualNoteAnalyticalDescriptionItemValues { PositionType = AccrualNotePositionType.Income, Percent = 50m, IsElement = true, DocumentElementIncome = 60m }
                }
            });
            // Income lines take their percent of TotalIncome (30% of 100 = 30), and expenditure
            // lines take it of TotalExpenditure (50% of 40 = 20). The element line takes it of
            // DocumentElementIncome (50% of 60 = 30).
            Assert.Equal(new[] { 30m, 20m, 30m }, percent.Items.Select(i => i.Amount));
            // Remainders subtract by group: 100 − 30 for both plain and element income, 40 − 20
            // for expenditure, and 40 for element expenditure, which has no lines.
            Assert.Equal(70m, percent.RemainingIncome);
            Assert.Equal(70m, percent.ElementRemainingIncome);
            Assert.Equal(20m, percent.RemainingExpenditure);
            Assert.Equal(40m, percent.ElementRemainingExpenditure);

            var amount = DocumentUtils.CalculateAccrualNoteAnalyticalDescription(new AccrualNoteAnalyticalDescriptionValues
            {
                TotalIncome = 100m, TotalExpenditure = 40m,
                Items = new[]
                {
                    new AccrualNoteAnalyticalDescriptionItemValues { PositionType = AccrualNotePositionType.Income, Amount = 25m },
                    new AccrualNoteAnalyticalDescriptionItemValues { PositionType = AccrualNotePositionType.Expenditure, Amount = 10m },
                    new AccrualNoteAnalyticalDescriptionItemValues { PositionType = AccrualNotePositionType.Unknown, Amount = 10m, Percent = 3m }
                }
            });
            // Percents come from each side's total: 25 of 100 and 10 of 40 both give 25%. The
            // Unknown position keeps its given 3% and counts toward neither LinesIncome nor
            // LinesExpenditure.
            Assert.Equal(new[] { 25m, 25m, 3m }, amount.Items.Select(i => i.Percent));
            Assert.Equal(25m, amount.LinesIncome);
            Assert.Equal(10m, amount.LinesExpenditure);
            Assert.Null(DocumentUtils.CalculateAccrualNoteAnalyticalDescription(null));
        }
    }
}
