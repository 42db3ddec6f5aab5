/*
 * Checks the DocumentUtils rules that map numeric document type ids to document kinds and
 * supported features, and the conversions between type ids. It also checks how those rules set an
 * ErpXLSalesDocument's visibility flags and an AnalyticalDescriptionControl's work mode. Each
 * assertion passes a literal type id and reads back a flag or a converted id.
 */
using System;
using DocumentWorkflow.Types;
using Xunit;
using static DocumentWorkflow.Types.DocumentUtils;

namespace DocumentWorkflow.Tests
{
    public class DocumentTypeRulesTests
    {
        [Fact]
        public void EachDocumentKindFollowsItsRules()
        {
            // sales
            Assert.True(IsSalesDocument(2033) && IsCommercialDocument(2033) && !IsBrararenDocument(2033));
            // The sales id supports only header work mode and no VAT cost, while the purchase id
            // on the next lines supports element mode and VAT cost.
            Assert.True(SupportHeaderWorkMode(2033) && !SupportElementWorkMode(2033) && !SupportVatCost(2033));
            // purchase
            Assert.True(IsPurchasingDocument(1521) && SupportElementWorkMode(1521) && SupportVatCost(1521));
            Assert.True(SupportPayerAddress(1521) && IsDocumentComparisonSupported(1521));
            // brararen purchase and its correction
            Assert.True(IsBrararenPurchasingDocument(1526) && IsBrararenDocument(1526) && !SupportElementWorkMode(1526));
            Assert.True(IsBrararenCorrectionDocument(1530) && IsCorrectionDocument(1530) && !SupportPriceTypeChange(1530));
            // clip
            Assert.True(IsErpXlClip(14891) && IsBrararenDocument(14891));
            // The clip id supports neither header mode nor mapping. Its child type is 1489, and
            // for that child foreign currency is supported only when the second argument is true.
            Assert.False(SupportHeaderWorkMode(14891) || SupportMapping(14891));
            Assert.Equal(1489, GetChildDocumentType(14891));
            Assert.True(SupportForeignCurrency(1489, true) && !SupportForeignCurrency(1489));
            // accrual note
            Assert.True(IsAccuralNote(4144) && IsMemNagDocument(4144) && SupportElementWorkMode(4144));
            // The accrual note supports element mode but has no series or VAT register and is not
            // a commercial document.
            Assert.False(SupportSeries(4144) || SupportVatRegister(4144) || IsCommercialDocument(4144));
            // order
            Assert.True(IsOrderDocument(9602) && IsPurchasingOrderDocument(9602) && IsZamNagDocument(9602));
            Assert.True(IsCommercialDocument(9602) && SupportElementWorkMode(9602) && IsMultilineMappingSupported(9602));
            // 9602 counts as a purchasing order, but 9601 does not.
            Assert.False(IsPurchasingOrderDocument(9601));

            // ChangeDocumentType turns 20331 into 2033 and 15211 into 1521, but returns 2038 as it
            // is.
            Assert.Equal(2033, ChangeDocumentType(20331));
            Assert.Equal(1521, ChangeDocumentType(15211));
            Assert.Equal(2038, ChangeDocumentType(2038));
            // ChangeDocumentGIDTyp maps 2038 to 2033, the clip 14891 to 1521 and the correction
            // 1530 to 1529, and returns 4144 unchanged.
            Assert.Equal(2033, ChangeDocumentGIDTyp(2038));
            Assert.Equal(1521, ChangeDocumentGIDTyp(14891));
            Assert.Equal(1529, ChangeDocumentGIDTyp(1530));
            Assert.Equal(4144, ChangeDocumentGIDTyp(4144));
        }

        [Fact]
        public void OnlyClipHasChildDocumentType()
        {
            // For the sales id GetChildDocumentType throws NotSupportedException instead of
            // returning a default.
            Assert.Throws<NotSupportedException>(() => GetChildDocumentType(2033));
        }

        [Fact]
        public void VisiblePropertiesFollowTheDocumentType()
        {
            // CalculateErpXlDocumentVisibileProperties sets the flags on the passed document in
            // place. Order id 9603 shows warehouses and series but hides customer, payer, price
            // type and currency; sales id 2033 shows those four, plus price type change and VAT
            // register, and hides the warehouses and VAT deduction.
            var order = new ErpXLSalesDocument();
            CalculateErpXlDocumentVisibileProperties(9603, order);
            Assert.False(order.SupportCustomer || order.SupportPayer || order.SupportPriceType || order.SupportForeignCurrency);
            Assert.True(order.SupportWarehouse && order.SupportSourceWarehouse && order.SupportDocumentSeries);

            var invoice = new ErpXLSalesDocument();
            CalculateErpXlDocumentVisibileProperties(2033, invoice);
            Assert.True(invoice.SupportCustomer && invoice.SupportPayer && invoice.SupportPriceType && invoice.SupportForeignCurrency);
            Assert.True(invoice.SupportPriceTypeChange && invoice.SupportVatRegister);
            Assert.False(invoice.SupportWarehouse || invoice.SupportSourceWarehouse || invoice.SupportVatDeduction);
        }

        [Fact]
        public void WorkModeEnabledForcesTheOneSupportedMode()
        {
            // When a type supports only one mode, WorkModeEnabled is false and WorkMode reads back
            // that mode whatever was set. So sales yields ForHeader and the clip ForElement, while
            // the purchase type keeps the ForElement it was given.
            var sales = new AnalyticalDescriptionControl { Type = 2033, WorkMode = AnalyticalDescriptionControl.WorkModeType.ForElement };
            Assert.False(sales.WorkModeEnabled);
            Assert.Equal(AnalyticalDescriptionControl.WorkModeType.ForHeader, sales.WorkMode);

            var clip = new AnalyticalDescriptionControl { Type = 14891 };
            Assert.False(clip.WorkModeEnabled);
            Assert.Equal(AnalyticalDescriptionControl.WorkModeType.ForElement, clip.WorkMode);

            var purchase = new AnalyticalDescriptionControl { Type = 1521, WorkMode = AnalyticalDescriptionControl.WorkModeType.ForElement };
            Assert.True(purchase.WorkModeEnabled);
            Assert.Equal(AnalyticalDescriptionControl.WorkModeType.ForElement, purchase.WorkMode);
        }
    }
}
