/*
 * Moves one row of a multi-line control between three shapes: an in-memory list of
 * column-and-value pairs, a flat storage record and an ERP commercial document item. The storage
 * record has ten numbered slots, each with a string, date, real, decimal, int, type and
 * list-position string property, and the field at list index i goes into slot i + 1.
 * ToMultilineControlRowEntity writes those slots by control type and ToMultilineControlRow reads
 * them back. So the column list passed when reading must be in the same order the fields had when
 * writing. Every slot access finds its property by name through reflection.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;

namespace DocumentWorkflow.Types
{
    /// <summary>
    /// The order of Fields matters, because index i is stored in slot i + 1. Id and MappedPosition
    /// go to the storage record and come back; Position and MappingID do not.
    /// </summary>
    public class MultilineControlRow : NotifyObject
    {
        private int _id;
        private int _position;

        /// <summary>
        /// Each new row starts with an empty field list and a fresh GUID string as MappingID, which
        /// ToErpXLCommercialDocumentItem copies to the item's MappedPosition.
        /// </summary>
        public MultilineControlRow()
        {
            Fields = new List<MultiLineControlColumnAndValue>();
            MappingID = Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Copies the given sequence into a new list, so adding to or removing from the source
        /// later does not change Fields; the field objects themselves are shared. MappingID is not
        /// set here and stays null.
        /// </summary>
        public MultilineControlRow(IEnumerable<MultiLineControlColumnAndValue> fields)
        {
            Fields = fields.ToList();
        }

        public int Id
        {
            get { return _id; }
            set
            {
                _id = value;
                NotifyOfPropertyChange(() => Id);
            }
        }

        /// <summary>
        /// Index i of this list maps to slot i + 1 of the storage record, so reordering changes
        /// where each value is stored; the record has only ten slots.
        /// </summary>
        public IList<MultiLineControlColumnAndValue> Fields { get; set; }

        public int Position
        {
            get { return _position; }
            set
            {
                _position = value;
                NotifyOfPropertyChange(() => Position);
            }
        }

        /// <summary>
        /// GUID text set by the parameterless constructor and sent as the ERP item's
        /// MappedPosition.
        /// </summary>
        public string MappingID { get; set; }

        /// <summary>
        /// Written to the storage record as it is; a null read back from the record becomes 0.
        /// </summary>
        public int MappedPosition { get; set; }

        /// <summary>
        /// Each private setter builds a property name from a prefix and the slot number and sets
        /// that property on the target's runtime type; for example "ValueInt" and 3 give ValueInt3.
        /// Only slots 1 to 10 exist on MultilineControlRowEntity. For any other number GetProperty
        /// returns null and the SetValue call throws a NullReferenceException.
        /// </summary>
        private void SetControlValueInt(object target, int i, int? value)
        {
            target.GetType().GetProperty(String.Format("ValueInt{0}", i)).SetValue(target, value);
        }

        private void SetControlValueType(object target, int i, int? value)
        {
            target.GetType().GetProperty(String.Format("ValueType{0}", i)).SetValue(target, value);
        }

        private void SetControlValueDecimal(object target, int i, decimal? value)
        {
            target.GetType().GetProperty(String.Format("ValueDecimal{0}", i)).SetValue(target, value);
        }

        private void SetControlValueString(object target, int i, string value)
        {
            target.GetType().GetProperty(String.Format("ValueString{0}", i)).SetValue(target, value);
        }

        private void SetControlValueReal(object target, int i, float? value)
        {
            target.GetType().GetProperty(String.Format("ValueReal{0}", i)).SetValue(target, value);
        }

        private void SetControlValueDate(object target, int i, DateTime? value)
        {
            target.GetType().GetProperty(String.Format("ValueDate{0}", i)).SetValue(target, value);
        }

        private void SetControlValueListPosStr(object target, int i, string value)
        {
            target.GetType().GetProperty(String.Format("ValueListPosStr{0}", i)).SetValue(target, value);
        }

        /// <summary>
        /// Copies Id, the given control and document ids and MappedPosition, then stores each field
        /// in slot i + 1 by its column's control type; for example a Decimal column at index 0
        /// fills ValueDecimal1. Each field's value must be the value class that matches its column
        /// type, since a failed as cast gives null and reading from it then throws. A control type
        /// without a case here leaves its whole slot null.
        /// </summary>
        public MultilineControlRowEntity ToMultilineControlRowEntity(int controlId, int documentId)
        {
            var result = new MultilineControlRowEntity();
            result.ID = Id;
            result.DKOId = controlId;
            result.DWDId = documentId;
            result.MappedPosition = MappedPosition;
            for (var i = 0; i < Fields.Count; i++)
            {
                var field = Fields[i];
                switch (field.Column.ControlType)
                {
                    case ControlType.Int:
                        {
                            var intControlValue = (field.Value as IntWorkflowControlValue);
                            SetControlValueInt(result, i + 1, intControlValue.Value);
                            break;
                        }
                    case ControlType.DateTime:
                        {
                            var dateControlValue = (field.Value as DateTimeWorkflowControlValue);
                            SetControlValueDate(result, i + 1, dateControlValue.Value);
                            break;
                        }
                    case ControlType.Real:
                        {
                            var realControlValue = (field.Value as RealWorkflowControlValue);
                            SetControlValueReal(result, i + 1, realControlValue.Value);
                            break;
                        }
                    case ControlType.String:
                        {
                            var stringControlValue = (field.Value as TextWorkflowControlValue);
                            SetControlValueString(result, i + 1, stringControlValue.Value);
                            break;
                        }
                    case ControlType.Bool:
                        {
                            var boolControlValue = (field.Value as BoolWorkflowControlValue);
                            // A bool is stored as 1 or 0 in the int slot, and an unset bool as
                            // null; ToMultilineControlRow reads each back as it was.
                            SetControlValueInt(result, i + 1, boolControlValue.Value == null ? null : (int?)(boolControlValue.Value == true ? 1 : 0));
                            break;
                        }
                    case ControlType.List:
                        {
                            var listControlValue = (field.Value as ListWorkflowControlValue);
                            // A list choice fills three properties of one slot: Name goes into the
                            // string, Id into the int and StringId into the list-position string.
                            // With no choice all three are null.
                            SetControlValueString(result, i + 1, listControlValue.Value == null ? null : listControlValue.Value.Name);
                            SetControlValueInt(result, i + 1, listControlValue.Value == null ? null : (int?)listControlValue.Value.Id);
                            SetControlValueListPosStr(result, i + 1, listControlValue.Value == null ? null : listControlValue.Value.StringId);
                            break;
                        }
                    // A document keeps its id, number and type in the int, string and type
                    // properties; when reading back, ToMultilineControlRow may use the column's
                    // ERPDocumentType in place of the stored type.
                    case ControlType.ERPDocument:
                        {
                            var erpDocumentControlValue = (field.Value as ErpDocumentWorkflowControlValueWithType);
                            SetControlValueInt(result, i + 1, erpDocumentControlValue.Id);
                            SetControlValueString(result, i + 1, erpDocumentControlValue.Number);
                            SetControlValueType(result, i + 1, erpDocumentControlValue.Type);
                            break;
                        }
                    // Contractor and article values each store their id in the int property and
                    // their name in the string property.
                    case ControlType.ERPContractor:
                        {
                            var erpContractorControlValue = (field.Value as ContractorWorkflowControlValue);
                            SetControlValueInt(result, i + 1, erpContractorControlValue.Id);
                            SetControlValueString(result, i + 1, erpContractorControlValue.Name);
                            break;
                        }
                    case ControlType.ERPArticle:
                        {
                            var erpArticleControlValue = (field.Value as ArticleWorkflowControlValue);
                            SetControlValueInt(result, i + 1, erpArticleControlValue.Id);
                            SetControlValueString(result, i + 1, erpArticleControlValue.Name);
                            break;
                        }
                    case ControlType.Decimal:
                        {
                            var decimalControlValue = (field.Value as DecimalWorkflowControlValue);
                            SetControlValueDecimal(result, i + 1, decimalControlValue.Value);
                            break;
                        }
                    case ControlType.WorkflowDocuments:
                        {
                            var documentControlValue = (field.Value as WorkflowDocumentsControlValue);
                            // Only the first document is stored and any further ones are not kept.
                            // An empty collection leaves the slot's int and string null.
                            var firstDocument = documentControlValue.WorkflowDocuments.FirstOrDefault();
                            if (firstDocument != null)
                            {
                                SetControlValueInt(result, i + 1, firstDocument.Id);
                                SetControlValueString(result, i + 1, firstDocument.Number);
                            }
                            break;
                        }
                }
            }
            return result;
        }

        /// <summary>
        /// Compares two rows value by value at the same index, using each value's AreEquals;
        /// columns, Id, Position and MappingID are not compared. An argument that is not a row, or
        /// a different field count, gives false. This is a separate method and does not override
        /// Equals.
        /// </summary>
        public bool AreEquals(object obj)
        {
            var o = obj as MultilineControlRow;
            if (o == null)
                return false;
            if (Fields.Count != o.Fields.Count)
                return false;
            for (int i = 0; i < Fields.Count; i++)
            {
                if (!Fields[i].Value.AreEquals(o.Fields[i].Value))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Each value's text is followed by " | ", with NULL for a null value. For example values A
        /// and null give "A | NULL | ", and a row with no fields gives an empty string.
        /// </summary>
        public override string ToString()
        {
            var result = new StringBuilder();
            foreach (var field in Fields)
            {
                result.Append(field.Value != null ? field.Value.ToString() + " | " : "NULL | ");
            }
            return result.ToString();
        }

        /// <summary>
        /// Builds an ERP commercial document item from the fields whose column maps to an ERP
        /// field. When isBrararen is true, Product, Unit and TaxRate start as empty objects rather
        /// than null.
        /// </summary>
        public ErpXLCommercialDocumentItem ToErpXLCommercialDocumentItem(bool isBrararen)
        {
            var result = isBrararen ? new ErpXLCommercialDocumentItem
            {
                Product = new ProductSummary(),
                Unit = new UnitSummary(),
                TaxRate = new Tax(),
            } : new ErpXLCommercialDocumentItem();
            // This is set before the early return, so even a row with no filled fields carries its
            // MappingID.
            result.MappedPosition = MappingID;
            // Only fields whose value reports HasValue take part. The query is lazy and runs
            // twice, once for Any and once for the loop.
            var fields = Fields.Where(x => x.Value.HasValue());
            if (!fields.Any()) return result;
            foreach (var field in fields)
            {
                // Fields are applied in list order and each case replaces what an earlier field
                // set. So with both an Article and a Name column the later one decides Product,
                // and with two Price columns the last price stays.
                switch (field.Column.MapToErpControl)
                {
                    case ErpDocumentMappedField.Article:
                        {
                            // Brararen takes the article's display text as the product name;
                            // otherwise the article id and name become the product Id and Code,
                            // with a missing id giving 0.
                            if (isBrararen)
                                result.Product = new ProductSummary { Name = field.Value.ToString() };
                            else
                                result.Product = new ProductSummary
                                {
                                    Id = (field.Value as ArticleWorkflowControlValue).Id.GetValueOrDefault(),
                                    Code = (field.Value as ArticleWorkflowControlValue).Name
                                };
                            break;
                        }
                    case ErpDocumentMappedField.Name:
                        {
                            // This also replaces a Product built from an earlier Article column,
                            // dropping its Id and Code.
                            result.Product = new ProductSummary { Name = field.Value.ToString() };
                            break;
                        }
                    case ErpDocumentMappedField.Amount:
                        {
                            // Amount and Price columns must hold decimal values, and a null
                            // decimal becomes 0.
                            result.Quantity = (field.Value as DecimalWorkflowControlValue).Value.GetValueOrDefault();
                            break;
                        }
                    case ErpDocumentMappedField.Price:
                        {
                            result.Price = (field.Value as DecimalWorkflowControlValue).Value.GetValueOrDefault();
                            break;
                        }
                    case ErpDocumentMappedField.MeasurementUnit:
                        {
                            // Unit and tax rate are taken from the value's display text, as the
                            // Name of a new UnitSummary and the Alias of a new Tax.
                            result.Unit = new UnitSummary { Name = field.Value.ToString() };
                            break;
                        }
                    case ErpDocumentMappedField.VatRate:
                        {
                            result.TaxRate = new Tax { Alias = field.Value.ToString() };
                            break;
                        }
                    // Columns with no ERP mapping, or a mapping not listed above, add nothing.
                    default:
                        break;
                }
            }
            return result;
        }
    }

    /// <summary>
    /// Flat storage form of one row: the row id, the document and control ids, ten slots of seven
    /// typed properties each, and the mapped position. Slot n holds the field at index n - 1, and
    /// one field may use several properties of its slot.
    /// </summary>
    public class MultilineControlRowEntity
    {
        public int ID { get; set; }
        /// <summary>
        /// Holds the document id passed to MultilineControlRow.ToMultilineControlRowEntity.
        /// </summary>
        public int DWDId { get; set; }
        /// <summary>
        /// Holds the control id passed to the same method.
        /// </summary>
        public int DKOId { get; set; }
        public string ValueString1 { get; set; }
        public DateTime? ValueDate1 { get; set; }
        public float? ValueReal1 { get; set; }
        public decimal? ValueDecimal1 { get; set; }
        public int? ValueInt1 { get; set; }
        public int? ValueType1 { get; set; }
        public string ValueListPosStr1 { get; set; }
        public string ValueString2 { get; set; }
        public DateTime? ValueDate2 { get; set; }
        public float? ValueReal2 { get; set; }
        public decimal? ValueDecimal2 { get; set; }
        public int? ValueInt2 { get; set; }
        public int? ValueType2 { get; set; }
        public string ValueListPosStr2 { get; set; }
        public string ValueString3 { get; set; }
        public DateTime? ValueDate3 { get; set; }
        public float? ValueReal3 { get; set; }
        public decimal? ValueDecimal3 { get; set; }
        public int? ValueInt3 { get; set; }
        public int? ValueType3 { get; set; }
        public string ValueListPosStr3 { get; set; }
        public string ValueString4 { get; set; }
        public DateTime? ValueDate4 { get; set; }
        public float? ValueReal4 { get; set; }
        public decimal? ValueDecimal4 { get; set; }
        public int? ValueInt4 { get; set; }
        public int? ValueType4 { get; set; }
        public string ValueListPosStr4 { get; set; }
        public string ValueString5 { get; set; }
        public DateTime? ValueDate5 { get; set; }
        public float? ValueReal5 { get; set; }
        public decimal? ValueDecimal5 { get; set; }
        public int? ValueInt5 { get; set; }
        public int? ValueType5 { get; set; }
        public string ValueListPosStr5 { get; set; }
        public string ValueString6 { get; set; }
        public DateTime? ValueDate6 { get; set; }
        public float? ValueReal6 { get; set; }
        public decimal? ValueDecimal6 { get; set; }
        public int? ValueInt6 { get; set; }
        public int? ValueType6 { get; set; }
        public string ValueListPosStr6 { get; set; }
        public string ValueString7 { get; set; }
        public DateTime? ValueDate7 { get; set; }
        public float? ValueReal7 { get; set; }
        public decimal? ValueDecimal7 { get; set; }
        public int? ValueInt7 { get; set; }
        public int? ValueType7 { get; set; }
        public string ValueListPosStr7 { get; set; }
        public string ValueString8 { get; set; }
        public DateTime? ValueDate8 { get; set; }
        public float? ValueReal8 { get; set; }
        public decimal? ValueDecimal8 { get; set; }
        public int? ValueInt8 { get; set; }
        public int? ValueType8 { get; set; }
        public string ValueListPosStr8 { get; set; }
        public string ValueString9 { get; set; }
        public DateTime? ValueDate9 { get; set; }
        public float? ValueReal9 { get; set; }
        public decimal? ValueDecimal9 { get; set; }
        public int? ValueInt9 { get; set; }
        public int? ValueType9 { get; set; }
        public string ValueListPosStr9 { get; set; }
        public string ValueString10 { get; set; }
        public DateTime? ValueDate10 { get; set; }
        public float? ValueReal10 { get; set; }
        public decimal? ValueDecimal10 { get; set; }
        public int? ValueInt10 { get; set; }
        public int? ValueType10 { get; set; }
        public string ValueListPosStr10 { get; set; }
        /// <summary>
        /// ToMultilineControlRow reads a null here as 0.
        /// </summary>
        public int? MappedPosition { get; set; }

        /// <summary>
        /// Each getter reads the property named by prefix and slot number; for example
        /// GetControlValueDate(2) reads ValueDate2. A slot outside 1 to 10 has no property, and the
        /// call throws a NullReferenceException.
        /// </summary>
        public string GetControlValueString(int i)
        {
            return (string)GetType().GetProperty(String.Format("ValueString{0}", i)).GetValue(this);
        }

        public DateTime? GetControlValueDate(int i)
        {
            return (DateTime?)GetType().GetProperty(String.Format("ValueDate{0}", i)).GetValue(this);
        }

        public float? GetControlValueReal(int i)
        {
            return (float?)GetType().GetProperty(String.Format("ValueReal{0}", i)).GetValue(this);
        }

        public decimal? GetControlValueDecimal(int i)
        {
            return (decimal?)GetType().GetProperty(String.Format("ValueDecimal{0}", i)).GetValue(this);
        }

        public int? GetControlValueInt(int i)
        {
            return (int?)GetType().GetProperty(String.Format("ValueInt{0}", i)).GetValue(this);
        }

        public int? GetControlValueType(int i)
        {
            return (int?)GetType().GetProperty(String.Format("ValueType{0}", i)).GetValue(this);
        }

        public string GetControlValueListPosStr(int i)
        {
            return (string)GetType().GetProperty(String.Format("ValueListPosStr{0}", i)).GetValue(this);
        }

        /// <summary>
        /// Rebuilds a row with one field per column, taking the column at index i from slot i + 1,
        /// and ignores slots past the last column. The row comes from the parameterless
        /// constructor, so it gets a new MappingID and Position stays 0. A column type without a
        /// case gets a field whose Value is null.
        /// </summary>
        public MultilineControlRow ToMultilineControlRow(IList<MultiLineControlColumn> columns)
        {
            var result = new MultilineControlRow();
            result.Id = ID;
            result.MappedPosition = MappedPosition ?? default(int);
            for (var i = 0; i < columns.Count; i++)
            {
                var column = columns[i];
                WorkflowControlValue controlValue = null;
                switch (column.ControlType)
                {
                    case ControlType.Int:
                        controlValue = new IntWorkflowControlValue { Value = GetControlValueInt(i + 1) };
                        break;
                    case ControlType.DateTime:
                        controlValue = new DateTimeWorkflowControlValue { Value = GetControlValueDate(i + 1) };
                        break;
                    case ControlType.Real:
                        controlValue = new RealWorkflowControlValue { Value = GetControlValueReal(i + 1) };
                        break;
                    case ControlType.String:
                        controlValue = new TextWorkflowControlValue { Value = GetControlValueString(i + 1) };
                        break;
                    case ControlType.Bool:
                        // A stored 1 reads back as true, another number as false and null as unset.
                        controlValue = new BoolWorkflowControlValue { Value = GetControlValueInt(i + 1).HasValue ? GetControlValueInt(i + 1) == 1 : (bool?)null };
                        break;
                    case ControlType.List:
                        // A null id becomes 0.
                        controlValue = new ListWorkflowControlValue { Value = new ListControlValue { Id = GetControlValueInt(i + 1) ?? default(int), Name = GetControlValueString(i + 1), StringId = GetControlValueListPosStr(i + 1) } };
                        break;
                    case ControlType.ERPDocument:
                        // The column's ERPDocumentType is used when it is set and not 0; otherwise
                        // the stored type is used. For example a column type of 5 gives 5 whatever
                        // was stored, while a null or 0 column type gives the slot's ValueType.
                        controlValue = new ErpDocumentWorkflowControlValueWithType { Id = GetControlValueInt(i + 1), Number = GetControlValueString(i + 1), Type = column.ERPDocumentType.GetValueOrDefault() == 0 ? GetControlValueType(i + 1) : column.ERPDocumentType };
                        break;
                    case ControlType.ERPContractor:
                        controlValue = new ContractorWorkflowControlValue { Id = GetControlValueInt(i + 1), Name = GetControlValueString(i + 1) };
                        break;
                    case ControlType.ERPArticle:
                        controlValue = new ArticleWorkflowControlValue { Id = GetControlValueInt(i + 1), Name = GetControlValueString(i + 1) };
                        break;
                    case ControlType.Decimal:
                        controlValue = new DecimalWorkflowControlValue { Value = GetControlValueDecimal(i + 1) };
                        break;
                    // Rebuilds at most one document from the slot's int and string and sets
                    // HasPermissions to 1 for it; with no stored id the collection stays empty.
                    case ControlType.WorkflowDocuments:
                        var documents = new ObservableCollection<WorkflowDocumentSummary>();
                        var docId = GetControlValueInt(i + 1);
                        var docNumber = GetControlValueString(i + 1);
                        if (docId.HasValue)
                            documents.Add(new WorkflowDocumentSummary
                            {
                                Id = docId.Value,
                                Number = docNumber,
                                HasPermissions = 1
                            });
                        controlValue = new WorkflowDocumentsControlValue { WorkflowDocuments = documents };
                        break;
                }

                // A field is added for every column, even when its Value is null.
                var cav = new MultiLineControlColumnAndValue { Column = column, Value = controlValue };
                result.Fields.Add(cav);
            }
            return result;
        }

        /// <summary>
        /// The public setters use the same name scheme and the same 1 to 10 slot range as the
        /// getters.
        /// </summary>
        public void SetControlValueString(int i, string value)
        {
            GetType().GetProperty(String.Format("ValueString{0}", i)).SetValue(this, value);
        }

        public void SetControlValueDate(int i, DateTime? value)
        {
            GetType().GetProperty(String.Format("ValueDate{0}", i)).SetValue(this, value);
        }

        public void SetControlValueReal(int i, float? value)
        {
            GetType().GetProperty(String.Format("ValueReal{0}", i)).SetValue(this, value);
        }

        public void SetControlValueDecimal(int i, decimal? value)
        {
            GetType().GetProperty(String.Format("ValueDecimal{0}", i)).SetValue(this, value);
        }

        public void SetControlValueInt(int i, int? value)
        {
            GetType().GetProperty(String.Format("ValueInt{0}", i)).SetValue(this, value);
        }

        public void SetControlValueType(int i, int? value)
        {
            GetType().GetProperty(String.Format("ValueType{0}", i)).SetValue(this, value);
        }
    }
}
