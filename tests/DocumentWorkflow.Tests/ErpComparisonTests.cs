/*
 * Tests how DocumentUtils compares an ERP XL document and its analytical description with the
 * workflow's copy of the same data. Data builds a purchase document with a given currency, one
 * item per quantity, and a description with one item whose first dimension holds the department.
 * The comparison is reached three ways. GetErpXLDocumentAndOAComparisonSummary gives a structured
 * summary or null. DetailedCompare lists variances between two documents. CompareErpXLDocumentData
 * returns variances keyed by section name, which GetErpXLDocumentsComparisonMessage turns into
 * indented text.
 */
using System.Collections.Generic;
using System.Linq;
using DocumentWorkflow.Types;
using Xunit;
using WorkMode = DocumentWorkflow.Types.AnalyticalDescriptionControl.WorkModeType;

namespace DocumentWorkflow.Tests
{
    public class ErpComparisonTests
    {
        private static ErpXLDocumentData Data(string currency, decimal[] quantities, string department)
        {
            var document = new ErpXLPurchasingDocument { DocumentTypeId = 1521, Currency = currency };
            // Positions start at 1 and each product code is "P" plus the quantity, so an element
            // name such as "2/P3" shows position 2 paired with the workflow item's code.
            var position = 1;
            foreach (var quantity in quantities)
                document.Items.Add(new ErpXLCommercialDocumentItem
                {
                    Position = position++, Quantity = quantity, Price = 10,
                    Product = new ProductSummary { Id = 7, Code = "P" + quantity }
                });
            var description = new UniversalAnalyticalDescription
            {
                Dimensions = new List<IdWithName> { new IdWithName(1, "Dział"), new IdWithName(2, "Projekt") },
                Items = new List<AnalyticalDescriptionItem>
                {
                    new AnalyticalDescriptionItem
                    {
                        Position = new AnalyticalDescriptionItemPosition { Id = 0, Name = "dokument_Towar" },
                        Amount = 100,
                        DimensionsValues = new List<DimensionValue>
                        {
                            new DimensionValue { Id = 1, Value = new DimensionValueProperties { Id = department.Length, Name = department } },
                            new DimensionValue { Id = 2 }
                        }
                    }
                }
            };
            return new ErpXLDocumentData
            {
                DocumentHasAnalyticalDescription = true,
                ErpXLDocumentWithAD = new ErpXLDocumentWithAD { Document = document, AnalyticalDescription = description }
            };
        }

        [Fact]
        public void SummaryListsHeaderItemCountAndDimensionDifferences()
        {
            // The XL side has two items and PLN; the workflow side has three items, EUR and
            // another department. This gives one header difference, an item-count message, a
            // quantity difference at position 2 and an orphan third item found only on the
            // workflow side.
            var xl = Data("PLN", new[] { 1m, 2m }, "IT");
            var workflow = Data("EUR", new[] { 1m, 3m, 4m }, "Kadry");

            var summary = DocumentUtils.GetErpXLDocumentAndOAComparisonSummary(xl, workflow, WorkMode.ForElement, 1521);

            var header = summary.DocumentDifferences.HeaderDifferences.Single();
            Assert.Equal(new[] { "Waluta", "PLN", "EUR" }, new[] { header.Field, header.ErpXLValue, header.NODValue });
            Assert.Equal(new[] { "Różna ilość elementów" }, summary.DocumentDifferences.Messages);
            var elements = summary.DocumentDifferences.ElementDifferences;
            Assert.Equal(2, elements.Count);
            Assert.Equal("2/P3", elements[0].ElementName);
            Assert.Contains(elements[0].Differences, d => d.Field == "Ilość" && d.ErpXLValue == "2" && d.NODValue == "3");
            Assert.True(elements[1].IsNODOrphan);
            Assert.Contains(elements[1].OrphanValues, o => o.Field == "Ilość" && o.Value == "4");

            // Only the first dimension is reported; the second, unset on both sides, gives no
            // difference.
            var dimension = summary.AnalyticalDescriptionDifferences.ElementDifferences.Single();
            Assert.Equal("dokument_Towar", dimension.ElementName);
            var difference = dimension.Differences.Single();
            Assert.Equal(new[] { "Dział", "IT", "Kadry" }, new[] { difference.Field, difference.ErpXLValue, difference.NODValue });
        }

        [Fact]
        public void HeaderModeSkipsElementOnlyListsUnlessBrararen()
        {
            var xl = Data("PLN", new[] { 1m }, "IT").ErpXLDocumentWithAD.Document;
            var workflow = Data("PLN", new[] { 2m, 5m }, "IT").ErpXLDocumentWithAD.Document;

            // In header mode without the Brararen flag, no variances come back even though the
            // item counts differ. With the flag, the item-count message comes first, followed by a
            // variance whose message is null.
            Assert.Empty(xl.DetailedCompare(workflow, WorkMode.ForHeader, false));
            var brararen = xl.DetailedCompare(workflow, WorkMode.ForHeader, true);
            Assert.Equal(new[] { "Różna ilość elementów", null }, brararen.Select(v => v.Message));
            // In element mode the last variance holds the per-item list. Element 1 carries the
            // quantity difference (1 against 2), and the second element is an orphan found only on
            // the second document.
            var elements = xl.DetailedCompare(workflow, WorkMode.ForElement, false).Last().Items;
            Assert.Equal("Element 1", elements[0].Property);
            Assert.Equal("Ilość", elements[0].Items.Single().Property);
            Assert.True(elements[1].IsOrphan2);
        }

        [Fact]
        public void EqualDocumentsWithUnsetDimensionGiveNoSummary()
        {
            // Identical data gives null rather than an empty summary, and so do two null inputs.
            Assert.Null(DocumentUtils.GetErpXLDocumentAndOAComparisonSummary(
                Data("PLN", new[] { 1m }, "IT"), Data("PLN", new[] { 1m }, "IT"), WorkMode.ForElement, 1521));
            Assert.Null(DocumentUtils.GetErpXLDocumentAndOAComparisonSummary(null, null, WorkMode.ForElement, 1521));
        }

        [Fact]
        public void MissingErpDocumentOrDescriptionIsReported()
        {
            // A wrapper with no Document is reported by a message alone, both in the summary and
            // as the only key CompareErpXLDocumentData returns.
            var missing = new ErpXLDocumentData { ErpXLDocumentWithAD = new ErpXLDocumentWithAD() };
            var workflow = Data("PLN", new[] { 1m }, "IT");
            Assert.Equal(new[] { "Szukany dokument nie istnieje w XL" },
                DocumentUtils.GetErpXLDocumentAndOAComparisonSummary(missing, workflow, WorkMode.ForElement, 1521).DocumentDifferences.Messages);
            Assert.Equal(new[] { "Szukany dokument nie istnieje w XL" }, DocumentUtils.CompareErpXLDocumentData(missing, workflow, WorkMode.ForElement, false).Keys);

            // When the XL side has no description and says so, the description section carries its
            // own message, and the text form ends with a newline.
            var noDescription = Data("PLN", new[] { 1m }, "IT");
            noDescription.ErpXLDocumentWithAD.AnalyticalDescription = null;
            noDescription.DocumentHasAnalyticalDescription = false;
            Assert.Equal(new[] { "Opis analityczny dokumentu nie istnieje w XL" },
                DocumentUtils.GetErpXLDocumentAndOAComparisonSummary(noDescription, workflow, WorkMode.ForElement, 1521).AnalyticalDescriptionDifferences.Messages);
            Assert.Equal("Opis analityczny dokumentu nie istnieje w XL\n", DocumentUtils.GetErpXLDocumentsComparisonMessage(
                DocumentUtils.CompareErpXLDocumentData(noDescription, workflow, WorkMode.ForElement, false)));

            // If neither side has a description and the documents match, the summary is null.
            var workflowWithoutDescription = Data("PLN", new[] { 1m }, "IT");
            workflowWithoutDescription.ErpXLDocumentWithAD.AnalyticalDescription = null;
            Assert.Null(DocumentUtils.GetErpXLDocumentAndOAComparisonSummary(noDescription, workflowWithoutDescription, WorkMode.ForElement, 1521));
        }

        [Fact]
        public void ComparisonDataAndMessageListEachSection()
        {
            var xl = Data("PLN", new[] { 1m }, "IT");
            var workflow = Data("EUR", new[] { 1m }, "Kadry");
            // Only Opis differs; Kwota, equal on both sides, is left out of the mapped API
            // section.
            xl.ApiPropertiesValues = new Dictionary<string, object> { { "Opis", "a" }, { "Kwota", 5 } };
            workflow.ApiPropertiesValues = new Dictionary<string, object> { { "Opis", "b" }, { "Kwota", 5 } };

            var results = DocumentUtils.CompareErpXLDocumentData(xl, workflow, WorkMode.ForElement, false);
            // Sections appear in the order document, mapped API fields, analytical description.
            Assert.Equal(new[] { "Dokument", "Mapowane pola API", "Opis analityczny" }, results.Keys);
            Assert.Equal("Opis", results["Mapowane pola API"].Single().Property);

            var message = DocumentUtils.GetErpXLDocumentsComparisonMessage(results);
            // Each section name is followed by a colon and newline. Each nested level is indented
            // four more spaces, and each difference line reads Field: XL=value OD=value.
            Assert.Contains("Dokument:\n    Waluta: XL=PLN OD=EUR \n", message);
            Assert.Contains("Mapowane pola API:\n    Opis: XL=a OD=b \n", message);
            Assert.Contains("Opis analityczny:\n    Elementy: \n        Element 1: \n            Wymiary: \n                Wymiary: XL=IT OD=Kadry \n", message);

            workflow.ApiPropertiesValues.Remove("Kwota");
            // When the two sides have different numbers of mapped API fields, that message becomes
            // a key whose value is null rather than a list.
            Assert.Null(DocumentUtils.CompareErpXLDocumentData(xl, workflow, WorkMode.ForElement, false)["Różna ilość mapowanych pól API"]);
            // An empty result dictionary gives a null message, not an empty string.
            Assert.Null(DocumentUtils.GetErpXLDocumentsComparisonMessage(new Dictionary<string, List<Variance>>()));
        }
    }
}
