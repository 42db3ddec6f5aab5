/*
 * Checks which analytical-description positions DocumentUtils.GetAnalyticalDescriptionPositions
 * lists for each kind of ERP XL document, and in what order. Each test builds a document, and in
 * one case a child document, and passes the third argument as true or false. The expected arrays
 * fix several things: the order of positions, the name suffixes taken from the purchase type or
 * the accrual-note type, and the VAT cost positions added when VAT is not deducted. Names flattens
 * each position to one string so that a whole list can be compared at once.
 */
using System.Collections.Generic;
using System.Linq;
using DocumentWorkflow.Types;
using Xunit;

namespace DocumentWorkflow.Tests
{
    public class AnalyticalDescriptionPositionTests
    {
        /// <summary>
        /// Builds an item with quantity 1, price 10 and rate 0.23. A null code leaves the item
        /// without a product, which the tests expect to get no position. The product Id is the
        /// position plus 100, so it can be told apart from the position Id in the results.
        /// </summary>
        private static ErpXLCommercialDocumentItem Item(int position, string code)
        {
            return new ErpXLCommercialDocumentItem
            {
                Position = position, Quantity = 1, Price = 10, TaxRate = new Tax { Value = 0.23m },
                Product = code == null ? null : new ProductSummary { Id = position + 100, Code = code, Name = "Nazwa " + code }
            };
        }

        /// <summary>
        /// Gives strings such as "VAT:1:1/P1_VAT_Koszt" for a VAT position with Id 1, so one
        /// Assert.Equal checks both the content and the order of the list.
        /// </summary>
        private static string[] Names(IEnumerable<AnalyticalDescriptionItemPosition> positions)
        {
            return positions.Select(p => (p.IsVat ? "VAT:" : "") + p.Id + ":" + p.Name).ToArray();
        }

        [Fact]
        public void SalesDocumentGivesDocumentAndItemPositionsInElementMode()
        {
            var sales = new ErpXLSalesDocument { DocumentTypeId = 2033 };
            sales.Items.Add(Item(1, "P1"));
            sales.Items.Add(Item(2, null));
            sales.Items.Add(new ErpXLCommercialDocumentItem { Position = 3, Product = new ProductSummary { Id = 0, Code = "K3", Name = "" } });

            // With true, every item that has a product gets a position whose Id is its Position
            // and whose name is Position/Code. Item 2 has no product and is left out. Item 3 is
            // kept even though its product Id is 0 and its name is empty. The product name "Nazwa
            // P1" is not used.
            Assert.Equal(new[] { "0:dokument", "1:1/P1", "3:3/K3" }, Names(DocumentUtils.GetAnalyticalDescriptionPositions(sales, null, true)));
            // With false, only the document position remains.
            Assert.Equal(new[] { "0:dokument" }, Names(DocumentUtils.GetAnalyticalDescriptionPositions(sales, null, false)));
        }

        [Fact]
        public void PurchaseWithoutVatDeductionAddsVatCostPositions()
        {
            var purchase = new ErpXLPurchasingDocument { DocumentTypeId = 1521, VatDeduction = VatDeduction.No };
            purchase.Items.Add(Item(1, "P1"));

            // VatDeduction.No adds VAT cost positions. The document's VAT position comes before
            // the document position, but each item's VAT position comes after its item. With no
            // purchase type set, the suffix is "_Towar".
            Assert.Equal(new[] { "VAT:0:dokument_VAT_Koszt", "0:dokument_Towar", "1:1/P1_Towar", "VAT:1:1/P1_VAT_Koszt" },
                Names(DocumentUtils.GetAnalyticalDescriptionPositions(purchase, null, true)));

            purchase.VatDeduction = VatDeduction.Yes;
            purchase.PurchaseType = new IdWithName(1, "Usługi");
            // Once VAT is deducted, the VAT positions disappear and the purchase type's name
            // replaces "_Towar" as the suffix.
            Assert.Equal(new[] { "0:dokument_Usługi", "1:1/P1_Usługi" },
                Names(DocumentUtils.GetAnalyticalDescriptionPositions(purchase, null, true)));

            // A brararen purchase document is shown by product name and gets no item positions.
            var brararen = new ErpXLPurchasingDocument { DocumentTypeId = 1526 };
            brararen.Items.Add(Item(1, "P1"));
            Assert.Equal(new[] { "0:dokument_Towar" }, Names(DocumentUtils.GetAnalyticalDescriptionPositions(brararen, null, true)));

            // A zero brararen correction gives no position at all.
            var correction = new ErpXLPurchasingDocument { DocumentTypeId = 1530 };
            Assert.Empty(DocumentUtils.GetAnalyticalDescriptionPositions(correction, null, true));
        }

        [Fact]
        public void ClipGivesHeaderLinesAndItsChildDocumentsItems()
        {
            var clip = new ErpXLUniversalDocument
            {
                DocumentTypeId = 14891, VatDeduction = VatDeduction.No, TaxRate = new Tax { Value = 0.23m },
                PurchaseType = new IdWithName(2, "Materiały")
            };
            var child = new ErpXLPurchasingDocument { DocumentTypeId = 1489, Number = "FZK/1" };
            child.Items.Add(Item(4, "P4"));
            child.Items.Add(Item(5, null));

            // The child's items are listed even though the third argument is false. The child
            // header gets Id -1 and a name that puts "1/" and the child's number before "dokument"
            // with the clip's purchase type. The child item P4 gets no suffix and no VAT line, and
            // item 5, which has no product, is dropped.
            Assert.Equal(new[] { "VAT:0:dokument_VAT_Koszt", "-1:1/FZK/1/dokument_Materiały", "0:dokument_Materiały", "4:4/FZK/1/P4" },
                Names(DocumentUtils.GetAnalyticalDescriptionPositions(clip, child, false)));
        }

        [Fact]
        public void AccrualNoteGivesPositionsOfItsNoteType()
        {
            var note = new ErpXLAccrualNote
            {
                DocumentTypeId = 4144,
                AccountingNoteDocumentType = new AccrualNote { Typ = AccrualNote.AccrualNoteType.Income },
                Items = new List<ErpXLAccrualNoteItem>
                {
                    new ErpXLAccrualNoteItem { Position = 1, Symbol = new AccountingNoteSymbol { Id = 9, Name = "KOSZT" } },
                    new ErpXLAccrualNoteItem { Position = 2 }
                }
            };

            // Item positions of an accrual note are named by their Symbol, and item 2, which has
            // no symbol, gets none. The document suffix follows the note type.
            Assert.Equal(new[] { "0:dokument_przychód", "1:1/KOSZT" }, Names(DocumentUtils.GetAnalyticalDescriptionPositions(note, null, true)));
            note.AccountingNoteDocumentType.Typ = AccrualNote.AccrualNoteType.Expenditure;
            Assert.Equal(new[] { "0:dokument_rozchód" }, Names(DocumentUtils.GetAnalyticalDescriptionPositions(note, null, false)));
            note.AccountingNoteDocumentType.Typ = AccrualNote.AccrualNoteType.ExpenditureAndIncome;
            // Income and expenditure together give two document positions, both with Id 0, with
            // income first.
            Assert.Equal(new[] { "0:dokument_przychód", "0:dokument_rozchód" }, Names(DocumentUtils.GetAnalyticalDescriptionPositions(note, null, false)));
        }

        [Fact]
        public void OtherTypesGetOnlyTheDocumentPosition()
        {
            var order = new ErpXLPurchasingDocument { DocumentTypeId = 9602, VatDeduction = VatDeduction.No };
            order.Items.Add(Item(1, "P1"));
            // Type 9602 gets only the plain document position: no suffix, no VAT cost positions
            // despite VatDeduction.No, and no items even in element mode.
            Assert.Equal(new[] { "0:dokument" }, Names(DocumentUtils.GetAnalyticalDescriptionPositions(order, null, true)));
        }
    }
}
