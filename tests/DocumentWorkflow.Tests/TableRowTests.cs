/*
 * Checks MultilineControlRow, a table row made of column and value pairs. The tests cover the
 * round trip through its storage record for every column type, row equality, and building an ERP
 * commercial document item from columns mapped to ERP fields. The Field helper pairs each value
 * with a new column of the given type and an optional ERP mapping.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DocumentWorkflow.Types;
using Xunit;

namespace DocumentWorkflow.Tests
{
    public class TableRowTests
    {
        private static MultiLineControlColumnAndValue Field(ControlType type, WorkflowControlValue value, ErpDocumentMappedField mapTo = ErpDocumentMappedField.None)
        {
            return new MultiLineControlColumnAndValue
            {
                Column = new MultiLineControlColumn(type, true) { MapToErpControl = mapTo }, Value = value
            };
        }

        [Fact]
        public void RowWithEveryColumnTypeComesBackFromItsRecord()
        {
            var row = new MultilineControlRow(new[]
            {
                Field(ControlType.Int, new IntWorkflowControlValue { Value = 5 }),
                Field(ControlType.DateTime, new DateTimeWorkflowControlValue { Value = new DateTime(2026, 1, 2) }),
                Field(ControlType.Real, new RealWorkflowControlValue { Value = 1.5f }),
                Field(ControlType.String, new TextWorkflowControlValue { Value = "opis" }),
                Field(ControlType.Bool, new BoolWorkflowControlValue()),
                Field(ControlType.List, new ListWorkflowControlValue { Value = new ListControlValue { Id = 2, Name = "B", StringId = "kod-b" } }),
                Field(ControlType.ERPDocument, new ErpDocumentWorkflowControlValueWithType { Id = 9, Number = "FS/9", Type = 2033 }),
                Field(ControlType.ERPContractor, new ContractorWorkflowControlValue { Id = 3, Name = "ACME" }),
                Field(ControlType.ERPArticle, new ArticleWorkflowControlValue { Id = 4, Name = "Śruba" }),
                Field(ControlType.Decimal, new DecimalWorkflowControlValue { Value = 12.34m })
            }) { Id = 21, MappedPosition = 6 };

            // ToMultilineControlRowEntity takes the two owning ids, 30 and 40 here, alongside the
            // row's own Id and MappedPosition. Reading back needs the columns in field order so
            // that each stored value gets its type.
            var entity = row.ToMultilineControlRowEntity(30, 40);
            Assert.Equal(new[] { 21, 30, 40, 6 }, new[] { entity.ID, entity.DKOId, entity.DWDId, entity.MappedPosition.Value });
            var back = entity.ToMultilineControlRow(row.Fields.Select(f => f.Column).ToList());

            // A Bool left unset comes back as null, and the list value keeps its StringId through
            // the record.
            Assert.True(row.AreEquals(back));
            Assert.Equal(new object[] { 21, 6 }, new object[] { back.Id, back.MappedPosition });
            Assert.Null(((BoolWorkflowControlValue)back.Fields[4].Value).Value);
            Assert.Equal("kod-b", ((ListWorkflowControlValue)back.Fields[5].Value).Value.StringId);
            // ToString joins the field values with " | " and ends with a separator. The unset Bool
            // prints -1, and the list, document, contractor and article print their name or
            // number. The expected date uses the same interpolation, so the test holds under any
            // culture.
            Assert.Equal($"5 | {new DateTime(2026, 1, 2)} | 1.5 | opis | -1 | B | FS/9 | ACME | Śruba | 12.34 | ", back.ToString());

            var documents = new MultilineControlRow(new[]
            {
                Field(ControlType.WorkflowDocuments, new WorkflowDocumentsControlValue { WorkflowDocuments = new ObservableCollection<WorkflowDocumentSummary> { new WorkflowDocumentSummary { Id = 8, Number = "W/8" } } }),
                Field(ControlType.Bool, new BoolWorkflowControlValue { Value = false }),
                Field(ControlType.ERPDocument, new ErpDocumentWorkflowControlValueWithType { Id = 9, Type = 2033 })
            });
            var columns = documents.Fields.Select(f => f.Column).ToList();
            // Changing the column's ERPDocumentType before reading back makes the value take the
            // column's type, 1521, instead of the stored 2033, so the round-tripped row no longer
            // equals the original.
            columns[2].ERPDocumentType = 1521;
            var documentsBack = documents.ToMultilineControlRowEntity(1, 1).ToMultilineControlRow(columns);
            Assert.Equal(8, ((WorkflowDocumentsControlValue)documentsBack.Fields[0].Value).WorkflowDocuments.Single().Id);
            // An explicit false Bool comes back as false, unlike an unset one.
            Assert.False(((BoolWorkflowControlValue)documentsBack.Fields[1].Value).Value);
            Assert.Equal(1521, ((ErpDocumentWorkflowControlValueWithType)documentsBack.Fields[2].Value).Type);
            Assert.False(documents.AreEquals(documentsBack));
        }

        [Fact]
        public void RowsDifferOnAnyValueOrFieldCount()
        {
            var row = new MultilineControlRow(new[] { Field(ControlType.Int, new IntWorkflowControlValue { Value = 1 }) });
            // AreEquals compares the rows field by field and also fails on a different field count
            // or on an object that is not a row.
            Assert.False(row.AreEquals(new MultilineControlRow(new[] { Field(ControlType.Int, new IntWorkflowControlValue { Value = 2 }) })));
            Assert.False(row.AreEquals(new MultilineControlRow()));
            Assert.False(row.AreEquals("row"));
        }

        [Fact]
        public void RowMappedToErpItem()
        {
            var row = new MultilineControlRow
            {
                Fields = new List<MultiLineControlColumnAndValue>
                {
                    Field(ControlType.ERPArticle, new ArticleWorkflowControlValue { Id = 4, Name = "SRUBA-M8" }, ErpDocumentMappedField.Article),
                    Field(ControlType.Decimal, new DecimalWorkflowControlValue { Value = 3m }, ErpDocumentMappedField.Amount),
                    Field(ControlType.Decimal, new DecimalWorkflowControlValue { Value = 2.5m }, ErpDocumentMappedField.Price),
                    Field(ControlType.String, new TextWorkflowControlValue { Value = "szt" }, ErpDocumentMappedField.MeasurementUnit),
                    Field(ControlType.String, new TextWorkflowControlValue { Value = "zw" }, ErpDocumentMappedField.VatRate),
                    Field(ControlType.Decimal, new DecimalWorkflowControlValue(), ErpDocumentMappedField.Price)
                }
            };

            // Each column's MapToErpControl chooses the item property it fills. The trailing empty
            // Price field still leaves Price at 2.5, so an empty value is expected not to
            // overwrite an earlier one. MappedPosition is expected to come from the row's
            // MappingID.
            var item = row.ToErpXLCommercialDocumentItem(false);
            Assert.Equal(new object[] { 4, "SRUBA-M8", 3m, 2.5m, "szt", "zw", row.MappingID },
                new object[] { item.Product.Id, item.Product.Code, item.Quantity, item.Price, item.Unit.Name, item.TaxRate.Alias, item.MappedPosition });
            // The set holds one element, so UnitSummary equality is expected to treat the item's
            // unit as equal to a base unit with the same name.
            Assert.Single(new HashSet<UnitSummary> { item.Unit, new UnitSummary { Name = "szt", IsBase = true } });

            // With true the article text goes to Product.Name and Code stays null; with false it
            // goes to Code.
            var brararen = row.ToErpXLCommercialDocumentItem(true);
            Assert.Equal("SRUBA-M8", brararen.Product.Name);
            Assert.Null(brararen.Product.Code);

            // A row with no article gives no Product when the argument is false, but still creates
            // one when it is true.
            var empty = new MultilineControlRow(new[] { Field(ControlType.Decimal, new DecimalWorkflowControlValue(), ErpDocumentMappedField.Price) });
            Assert.Null(empty.ToErpXLCommercialDocumentItem(false).Product);
            Assert.NotNull(empty.ToErpXLCommercialDocumentItem(true).Product);
        }
    }
}
