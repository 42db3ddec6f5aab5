/*
 * Converts between workflow form fields and one flat record row, in both directions. The
 * constructor that takes a WorkflowControl first fills the settings every field shares. It then
 * adds those of the init and calculation interfaces the field implements, and last those of the
 * first matching concrete type. The implicit conversion works the other way round: it creates the
 * class named by DKO_DCTId, then restores the type's own settings, the interface settings and the
 * shared settings. Both directions must agree on which columns a type uses, because several
 * columns carry different meanings for different types. List values and calculation relations are
 * carried in two child collections.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace DocumentWorkflow.Types
{
    /// <summary>
    /// Flat database record for one form field; the DKO_ columns hold the settings of every field
    /// type, and each type reads only its own.
    /// </summary>
    public class ControlEntity
    {
        /// <summary>
        /// Record key, taken from the control's Id and restored to it; both child collections copy
        /// it into their ControlId whenever they are read.
        /// </summary>
        public int DKO_ID { get; set; }

        public int DKO_DSHId { get; set; }

        public int DKO_CFSId { get; set; }

        /// <summary>
        /// Numeric ControlType of the field, written from GetControlType; the implicit conversion
        /// casts it back and throws for any value that has no case there.
        /// </summary>
        public int DKO_DCTId { get; set; }

        /// <summary>
        /// Layout position, mapped to Position in both directions.
        /// </summary>
        public int DKO_Pos { get; set; }

        /// <summary>
        /// Id of the ERP document control linked to a simple field, or null when there is none.
        /// </summary>
        public int? DKO_DKOId { get; set; }

        /// <summary>
        /// Column name of simple fields; the reader restores it for integer, real, decimal, date,
        /// list, text and bool fields.
        /// </summary>
        public string DKO_ColumnName { get; set; }

        /// <summary>
        /// Decimal places, written by the real and decimal branches.
        /// </summary>
        public int? DKO_NumberDecimal { get; set; }

        public bool? DKO_DateAndTime { get; set; }

        public int? DKO_DDEId { get; set; }

        /// <summary>
        /// Holds ShowInList; null reads back as 0.
        /// </summary>
        public int? DKO_GridView { get; set; }

        public int DKO_AccDynamic { get; set; }

        /// <summary>
        /// Shared by ERP document and analytical description fields, which both write and read
        /// their Type here.
        /// </summary>
        public int DKO_Type { get; set; }

        public bool DKO_Archival { get; set; }

        /// <summary>
        /// For text fields this holds the MultiLine value, which reads back as 1 when null.
        /// </summary>
        public int? DKO_MultiLine { get; set; }

        /// <summary>
        /// ScrollBarsType stored as its integer value; null reads back as 0.
        /// </summary>
        public int? DKO_ScrollBars { get; set; }

        public int? DKO_MaxLength { get; set; }

        /// <summary>
        /// Colour, copied as is in both directions.
        /// </summary>
        public uint DKO_Color { get; set; }

        public int DKO_Size { get; set; }

        public string DKO_Name { get; set; }

        public string DKO_DisplayName { get; set; }

        public bool DKO_AttachmentVersioning { get; set; }

        public bool DKO_DocumentsManagerAsSource { get; set; }

        public bool DKO_ReadOnly { get; set; }

        /// <summary>
        /// IsRequired, copied as a raw byte with no mapping to true or false.
        /// </summary>
        public byte DKO_IsRequired { get; set; }

        /// <summary>
        /// Written as 1 or 0 from the Visible flag.
        /// </summary>
        public byte DKO_Visible { get; set; }

        /// <summary>
        /// Analytical description WorkModeType stored as an integer; null reads back as the value
        /// 0.
        /// </summary>
        public int? DKO_WorkMode { get; set; }

        /// <summary>
        /// Analytical description flag, read back unchanged.
        /// </summary>
        public bool DKO_CanGenerateWithoutAD { get; set; }

        /// <summary>
        /// SQL text of init-capable fields, taken from ISQLInitializableControl.
        /// </summary>
        public string DKO_SqlQuery { get; set; }

        /// <summary>
        /// InitType stored as a byte; null reads back as the WorkflowControlInitType with value 0.
        /// </summary>
        public byte? DKO_InitType { get; set; }

        public int? DKO_InitSqlCompanyId { get; set; }

        /// <summary>
        /// Non-nullable, so it round-trips unchanged, as IsInit does.
        /// </summary>
        public bool DKO_IsInitiatedEveryTime { get; set; }

        /// <summary>
        /// ComboType of list fields stored as a byte; null reads back as the value 0.
        /// </summary>
        public byte? DKO_ListWorkMode { get; set; }

        public byte? DKO_ShowOnlyActiveDocuments { get; set; }

        public bool DKO_DontCloseDocumentDialogAfterSave { get; set; }

        public string DKO_ExecutableFile { get; set; }

        public string DKO_ExecutableIISFile { get; set; }

        public string DKO_StoredProcedure { get; set; }

        public string DKO_ErpStoredProcedure { get; set; }

        public bool DKO_CanNotify { get; set; }

        public string DKO_ConfirmMessage { get; set; }

        public bool DKO_AskBeforeExecute { get; set; }

        public bool DKO_SaveBeforeExecute { get; set; }

        /// <summary>
        /// Expression of calculable fields, restored only for the type ids listed in the
        /// conversion.
        /// </summary>
        public string DKO_ValueExpression { get; set; }

        public byte? DKO_ExpressionEngineType { get; set; }

        /// <summary>
        /// Company for the expression, nullable in both directions.
        /// </summary>
        public int? DKO_ExpressionCompanyId { get; set; }

        public bool DKO_FillEntireRow { get; set; }

        public bool DKO_ControlPositionedInNewLine { get; set; }

        public string DKO_Title { get; set; }

        /// <summary>
        /// Company id shared by attachment, ERP document, ERP article, ERP contractor, analytical
        /// description and custom action fields; null reads back as 0 for each of them.
        /// </summary>
        public int? DKO_CompanyId { get; set; }

        public int DKO_ERPDepartmentId { get; set; }

        /// <summary>
        /// Row count of multiline fields.
        /// </summary>
        public int DKO_RowsCount { get; set; }

        public bool DKO_StaysInRelatedHistory { get; set; }

        public bool DKO_HideRowRemoving { get; set; }

        public bool DKO_HideRowAdding { get; set; }

        public bool DKO_IsSearchForAnyStringModeEnabled { get; set; }

        public bool DKO_IsAttachmentMappingToErpXl { get; set; }

        /// <summary>
        /// Initialization order, kept nullable in both directions.
        /// </summary>
        public int? DKO_InitOrder { get; set; }

        public bool DKO_IsInit { get; set; }

        /// <summary>
        /// Copied to and from the control's Guid.
        /// </summary>
        public Guid DKO_Guid { get; set; }

        /// <summary>
        /// Written for every simple field, but read back only in the list case.
        /// </summary>
        public byte DKO_InitIdentifierType { get; set; }

        /// <summary>
        /// Backing list for list-field values; null until it is first read or set.
        /// </summary>
        private IEnumerable<ControlElement> _controlDictionaryElements;

        /// <summary>
        /// Every read stamps DKO_ID onto each element, so they follow the record's id even when it
        /// is set after the list. The list is created empty on first read, never null.
        /// </summary>
        public IEnumerable<ControlElement> controlDictionaryElements
        {
            get
            {
                // The new empty list is stored, so later reads return the same instance.
                if (_controlDictionaryElements == null)
                    _controlDictionaryElements = new List<ControlElement>();
                foreach (var element in _controlDictionaryElements)
                {
                    element.ControlId = DKO_ID;
                }
                return _controlDictionaryElements;
            }
            set { _controlDictionaryElements = value; }
        }

        /// <summary>
        /// Backing list for calculation relations, created on first read in the same way as the
        /// dictionary elements.
        /// </summary>
        private IEnumerable<ControlsRelation> _controlsRelations;

        /// <summary>
        /// Same as the dictionary elements: each read sets ControlId to DKO_ID and yields an empty
        /// list rather than null.
        /// </summary>
        public IEnumerable<ControlsRelation> controlsRelations
        {
            get
            {
                if (_controlsRelations == null)
                    _controlsRelations = new List<ControlsRelation>();
                foreach (var element in _controlsRelations)
                {
                    element.ControlId = DKO_ID;
                }
                return _controlsRelations;
            }
            set { _controlsRelations = value; }
        }

        //Init SQL CSharp
        public string DKO_CsScriptNameInit { get; set; }

        public string DKO_CsScriptGeneratedInit { get; set; }

        public string DKO_CsScriptUserInit { get; set; }

        public string DKO_CsScriptReferencesInit { get; set; }

        /// <summary>
        /// Hosting setting of custom actions, which are the only fields that write or read it.
        /// </summary>
        public byte DKO_CsScriptHostingInit { get; set; }

        /// <summary>
        /// Change scripts are written for calculable fields and read back only for the listed type
        /// ids.
        /// </summary>
        public string DKO_CsScriptNameChange { get; set; }

        public string DKO_CsScriptGeneratedChange { get; set; }

        public string DKO_CsScriptUserChange { get; set; }
        /// <summary>
        /// Only Init and Change script sets exist; custom actions store their single script in the
        /// Init columns.
        /// </summary>
        public string DKO_CsScriptReferencesChange { get; set; }

        /// <summary>
        /// Leaves every column at its default; both child collections stay null until their getters
        /// first run.
        /// </summary>
        public ControlEntity()
        {

        }

        /// <summary>
        /// Copies a control into a record: common fields first, then the interface blocks, then one
        /// type block that returns right away. Subtypes must come before their base types or they
        /// land in the base branch.
        /// </summary>
        public ControlEntity(WorkflowControl workflowControl)
        {
            // A null control throws NullReferenceException here, before any column is set.
            DKO_ID = workflowControl.Id;
            DKO_Guid = workflowControl.Guid;
            DKO_Name = workflowControl.Name;
            DKO_DisplayName = workflowControl.DisplayName;
            DKO_ReadOnly = workflowControl.ReadOnly;
            DKO_Pos = workflowControl.Position;
            // Always written as not archival.
            DKO_Archival = false;
            DKO_GridView = workflowControl.ShowInList;
            DKO_IsRequired = workflowControl.IsRequired;
            // The type id comes from GetControlType, and the reader's switch depends on it.
            DKO_DCTId = (int)workflowControl.GetControlType();
            DKO_FillEntireRow = workflowControl.FillEntireRow;
            DKO_ControlPositionedInNewLine = workflowControl.ControlPositionedInNewLine;
            DKO_Color = workflowControl.Color;
            // Visible becomes 1 or 0, and the reader compares with 1, so true and false
            // round-trip.
            DKO_Visible = (byte)(workflowControl.Visible ? 1 : 0);

            // The three blocks below do not exclude one another: a simple field that implements
            // both interfaces gets all three sets of columns.
            if (workflowControl is SimpleWorkflowControl)
            {
                var control = workflowControl as SimpleWorkflowControl;
                DKO_InitIdentifierType = (byte)control.InitIdentifierType;
                DKO_ColumnName = control.ColumnName;
                // Null-conditional access leaves DKO_DKOId null for a field with no linked ERP
                // document control.
                DKO_DKOId = control.ErpDocumentControl?.Id;
            }

            if (workflowControl is ISQLInitializableControl)
            {
                //SqlInitialized controls
                var control = workflowControl as ISQLInitializableControl;
                DKO_SqlQuery = control.SqlQuery;
                DKO_CsScriptNameInit = control.CsScriptNameInit;
                DKO_CsScriptReferencesInit = control.CsScriptReferencesInit;
                DKO_CsScriptGeneratedInit = control.CsScriptGeneratedInit;
                DKO_CsScriptUserInit = control.CsScriptUserInit;
                // InitType enum narrowed to a byte; it is read back with null as 0.
                DKO_InitType = (byte)control.InitType;
                DKO_InitSqlCompanyId = control.InitSqlCompanyId;
                DKO_IsInitiatedEveryTime = control.IsInitiatedEveryTime;
                DKO_InitOrder = control.InitOrder;
                DKO_IsInit = control.IsInit;
            }

            // Example: a related control with Id 12 and RelationId 5 becomes a row with
            // RelatedControlId 12 and Id 5, and the reader maps that row back to a
            // RelatedWorkflowControl with Id 12 and RelationId 5.
            if (workflowControl is ICalculableWorkflowControl)
            {
                //Calculated controls
                var control = workflowControl as ICalculableWorkflowControl;
                // Relation rows keep the field's own id as ControlId; the getter overwrites it
                // with DKO_ID on each read anyway.
                controlsRelations = control.RelatedControls.ToList().ConvertAll(rc => new ControlsRelation
                {
                    ControlId = control.Id,
                    RelatedControlId = rc.Id,
                    Id = rc.RelationId,
                });
                // Value expression and change scripts come only from the calculable interface, not
                // from any type branch.
                DKO_ValueExpression = control.ValueExpression;
                // Stored as a byte; the reader maps null to engine type 0.
                DKO_ExpressionEngineType = (byte)control.ExpressionEngineType;
                DKO_ExpressionCompanyId = control.ExpressionCompanyId;
                DKO_CsScriptNameChange = control.CsScriptNameChange;
                DKO_CsScriptGeneratedChange = control.CsScriptGeneratedChange;
                DKO_CsScriptUserChange = control.CsScriptUserChange;
                DKO_CsScriptReferencesChange = control.CsScriptReferencesChange;
            }

            // Each type branch ends with return, so only the first matching type is written.
            if (workflowControl is RealWorkflowControl)
            {
                // Real fields keep only their decimal count beyond the common and interface
                // columns.
                var control = workflowControl as RealWorkflowControl;
                DKO_NumberDecimal = control.NumberDecimal;
                return;
            }
            if (workflowControl is DecimalWorkflowControl)
            {
                DKO_NumberDecimal = (workflowControl as DecimalWorkflowControl).NumberDecimal;
                return;
            }
            if (workflowControl is DateTimeWorkflowControl)
            {
                var control = workflowControl as DateTimeWorkflowControl;
                DKO_DateAndTime = control.DateAndTime;
                return;
            }
            if (workflowControl is ListWorkflowControl)
            {
                var control = workflowControl as ListWorkflowControl;
                // Each list value becomes a child element with the same Id, Name and IsDefault;
                // for example, value 3 named A becomes an element with Id 3 and Name A, and the
                // reader builds it back into a ListControlValue.
                controlDictionaryElements = control.Values.ToList().ConvertAll(e => new ControlElement { ControlId = control.Id, Id = e.Id, Name = e.Name, IsDefault = e.IsDefault });
                DKO_ListWorkMode = (byte)control.ComboType;
                DKO_IsSearchForAnyStringModeEnabled = control.IsSearchForAnyStringModeEnabled;
                return;
            }
            if (workflowControl is ErpDocumentWorkflowControl)
            {
                var control = workflowControl as ErpDocumentWorkflowControl;
                // Same Type column as analytical description fields; the type id keeps the two
                // apart on read.
                DKO_Type = control.Type;
                DKO_CompanyId = control.CompanyId;
                return;
            }
            if (workflowControl is ErpArticleWorkflowControl)
            {
                var control = workflowControl as ErpArticleWorkflowControl;
                DKO_CompanyId = control.CompanyId;
                return;
            }
            if (workflowControl is ErpContractorWorkflowControl)
            {
                var control = workflowControl as ErpContractorWorkflowControl;
                DKO_CompanyId = control.CompanyId;
                return;
            }
            if (workflowControl is TextWorkflowControl)
            {
                var control = workflowControl as TextWorkflowControl;
                // MaxLength stays nullable, while MultiLine and the ScrollBars enum, stored as an
                // integer, get defaults only when they are read back as null.
                DKO_MaxLength = control.MaxLength;
                DKO_MultiLine = control.MultiLine;
                DKO_ScrollBars = (int)control.ScrollBars;
                return;
            }
            if (workflowControl is AttachmentWorkflowControl)
            {
                var control = workflowControl as AttachmentWorkflowControl;
                // All four attachment settings map to their own columns except CompanyId, which
                // shares DKO_CompanyId with other types.
                DKO_AttachmentVersioning = control.AttachmentVersioning;
                DKO_DocumentsManagerAsSource = control.DocumentsManagerAsSource;
                DKO_CompanyId = control.CompanyId;
                DKO_IsAttachmentMappingToErpXl = control.IsMappingToErpXl;
                return;
            }
            if (workflowControl is AnalyticalDescriptionControl)
            {

                var control = workflowControl as AnalyticalDescriptionControl;
                DKO_Type = control.Type;
                // DKO_MultiLine is reused to hold AdditionalParameter for analytical description
                // fields.
                DKO_MultiLine = control.AdditionalParameter;
                DKO_WorkMode = (int) control.WorkMode;
                DKO_CanGenerateWithoutAD = control.CanGenerateWithoutAD;
                DKO_CompanyId = control.CompanyId;
                // Department id is a non-nullable column, so it round-trips without a default.
                DKO_ERPDepartmentId = control.ERPDepartmentId;
                DKO_StaysInRelatedHistory = control.StaysInRelatedHistory;

                return;
            }
            if (workflowControl is WorkflowDocumentsControl)
            {
                var control = workflowControl as WorkflowDocumentsControl;
                // ShowOnlyActiveDocuments is narrowed to a byte; null reads back as 0.
                DKO_ShowOnlyActiveDocuments = (byte)control.ShowOnlyActiveDocuments;
                DKO_DontCloseDocumentDialogAfterSave = control.DontCloseDocumentDialogAfterSave;
                return;
            }
            if (workflowControl is CustomActionControl)
            {
                var control = workflowControl as CustomActionControl;
                // Writes the same value as the common DCTId line above.
                DKO_DCTId = (int)control.GetControlType();
                DKO_ExecutableFile = control.ExecutableFile;
                DKO_ExecutableIISFile = control.ExecutableIISFile;
                // DMS and ERP stored procedures go to DKO_StoredProcedure and
                // DKO_ErpStoredProcedure.
                DKO_StoredProcedure = control.DMSStoredProcedure;
                DKO_ErpStoredProcedure = control.ERPStoredProcedure;
                // Custom action script settings reuse the Init script columns; CsScriptHosting has
                // no column of its own elsewhere.
                DKO_CsScriptNameInit = control.CsScriptName;
                DKO_CsScriptReferencesInit = control.CsScriptReferences;
                DKO_CsScriptGeneratedInit = control.CsScriptGenerated;
                DKO_CsScriptUserInit = control.CsScriptUser;
                DKO_CsScriptHostingInit = control.CsScriptHosting;
                // Notification, confirmation and execute flags each have their own column and are
                // read back unchanged.
                DKO_CanNotify = control.CanNotify;
                DKO_ConfirmMessage = control.ConfirmMessage;
                DKO_CompanyId = control.CompanyId;
                DKO_AskBeforeExecute = control.AskBeforeExecute;
                DKO_SaveBeforeExecute = control.SaveBeforeExecute;
                return;
            }
            if (workflowControl is MessageControl)
            {
                var control = workflowControl as MessageControl;
                // Message fields store only their title.
                DKO_Title = control.Title;
                return;
            }

            // A control that matches none of the type checks keeps only the common and interface
            // columns set above.
            if (workflowControl is MultilineWorkflowControl)
            {
                var control = workflowControl as MultilineWorkflowControl;
                // Row count and the two row-hiding flags round-trip without defaults.
                DKO_RowsCount = control.RowsCount;
                DKO_HideRowRemoving = control.HideRowRemoving;
                DKO_HideRowAdding = control.HideRowAdding;
                return;
            }

        }

        /// <summary>
        /// Builds the typed control from DKO_DCTId, then fills the interface and common fields. Any
        /// id missing from the switch throws, so a new type needs a case here.
        /// </summary>
        public static implicit operator WorkflowControl(ControlEntity ce)
        {
            // Stays null only if no case matches, and by then the default case has already thrown.
            WorkflowControl result = null;
            // Casting the int to ControlType never fails, so unknown numbers fall through to the
            // default case.
            switch ((ControlType)ce.DKO_DCTId)
            {
                case ControlType.Int:
                    // Integer fields restore only their column name here; calculation settings
                    // come later from the id list.
                    result = new IntWorkflowControl()
                    {
                        ColumnName = ce.DKO_ColumnName,
                    };
                    break;
                case ControlType.Real:
                    result = new RealWorkflowControl()
                    {
                        ColumnName = ce.DKO_ColumnName,
                        NumberDecimal = ce.DKO_NumberDecimal ?? 0,
                    };
                    break;
                // A null decimal count becomes 0, for real fields too.
                case ControlType.Decimal:
                    result = new DecimalWorkflowControl()
                    {
                        ColumnName = ce.DKO_ColumnName,
                        NumberDecimal = ce.DKO_NumberDecimal ?? 0,
                    };
                    break;
                case ControlType.DateTime:
                    // A null flag means date only.
                    result = new DateTimeWorkflowControl()
                    {
                        ColumnName = ce.DKO_ColumnName,
                        DateAndTime = ce.DKO_DateAndTime?? false
                    };
                    break;
                case ControlType.List:
                    // Values are rebuilt from the child elements, whose getter has just set their
                    // ControlId; the identifier type is restored only in this case.
                    result = new ListWorkflowControl()
                    {
                        ColumnName = ce.DKO_ColumnName,
                        Values = new ObservableCollection<ListControlValue>(ce.controlDictionaryElements.ToList().ConvertAll(e => new ListControlValue { Id = e.Id, Name = e.Name, IsDefault = e.IsDefault })),
                        ComboType = (ComboType)(ce.DKO_ListWorkMode ?? 0),
                        IsSearchForAnyStringModeEnabled = ce.DKO_IsSearchForAnyStringModeEnabled,
                        InitIdentifierType = (WorkflowControlIdentifierType)ce.DKO_InitIdentifierType
                    };
                    break;
                case ControlType.Scan: // attachment
                    // Attachment fields have no column name to restore.
                    result = new AttachmentWorkflowControl()
                    {
                        AttachmentVersioning = ce.DKO_AttachmentVersioning,
                        DocumentsManagerAsSource = ce.DKO_DocumentsManagerAsSource,
                        CompanyId = ce.DKO_CompanyId ?? 0,
                        IsMappingToErpXl = ce.DKO_IsAttachmentMappingToErpXl,
                    };
                    break;
                case ControlType.ERPDocument:
                    result = new ErpDocumentWorkflowControl()
                    {
                        Type = ce.DKO_Type,
                        CompanyId = ce.DKO_CompanyId ?? 0,
                    };
                    break;
                case ControlType.String:
                    // A null MultiLine reads as 1 and null ScrollBars reads as value 0, while
                    // MaxLength keeps null.
                    result = new TextWorkflowControl()
                    {
                        ColumnName = ce.DKO_ColumnName,
                        MultiLine = ce.DKO_MultiLine ?? 1,
                        ScrollBars = (ScrollBarsType) (ce.DKO_ScrollBars ?? 0),
                        MaxLength = ce.DKO_MaxLength
                    };
                    break;
                case ControlType.Bool:
                    result = new BoolWorkflowControl()
                    {
                        ColumnName = ce.DKO_ColumnName
                    };
                    break;
                case ControlType.ERPContractor:
                    result = new ErpContractorWorkflowControl()
                    {
                        CompanyId = ce.DKO_CompanyId ?? 0
                    };
                    break;
                case ControlType.Label:
                    // Label and separator fields carry nothing beyond the common columns and
                    // whatever interface settings apply to them.
                    result = new LabelWorkflowControl() { };
                    break;
                case ControlType.Separator:
                    result = new SeparatorWorkflowControl() { };
                    break;
                case ControlType.ERPArticle:
                    result = new ErpArticleWorkflowControl()
                    {
                        CompanyId = ce.DKO_CompanyId ?? 0
                    };
                    break;
                case ControlType.RelatedDocuments:
                    // Related documents, analytical description document, document owner and URL
                    // fields are created with defaults only.
                    result = new RelatedDocumentsControl()
                    {

                    };
                    break;
                case ControlType.AnalyticalDescription:
                    // AdditionalParameter comes from DKO_MultiLine without the text-field default
                    // of 1, so null stays null.
                    result = new AnalyticalDescriptionControl()
                    {
                        Type = ce.DKO_Type,
                        AdditionalParameter = ce.DKO_MultiLine,
                        WorkMode = (AnalyticalDescriptionControl.WorkModeType) (ce.DKO_WorkMode ?? 0),
                        CanGenerateWithoutAD = ce.DKO_CanGenerateWithoutAD,
                        CompanyId = ce.DKO_CompanyId ?? 0,
                        ERPDepartmentId = ce.DKO_ERPDepartmentId,
                        StaysInRelatedHistory = ce.DKO_StaysInRelatedHistory
                    };
                    break;
                case ControlType.AnalyticalDescriptionDocument:
                    result = new AnalyticalDescriptionDocumentControl();
                    break;
                case ControlType.WorkflowDocuments:
                    result = new WorkflowDocumentsControl()
                    {
                        ShowOnlyActiveDocuments = ce.DKO_ShowOnlyActiveDocuments ?? 0,
                        DontCloseDocumentDialogAfterSave = ce.DKO_DontCloseDocumentDialogAfterSave
                    };
                    break;
                case ControlType.CustomAction:
                    // Script settings come from the Init columns, which matches what the
                    // constructor wrote for custom actions.
                    result = new CustomActionControl()
                    {
                        ExecutableFile = ce.DKO_ExecutableFile,
                        ExecutableIISFile = ce.DKO_ExecutableIISFile,
                        DMSStoredProcedure = ce.DKO_StoredProcedure,
                        ERPStoredProcedure = ce.DKO_ErpStoredProcedure,
                        CanNotify = ce.DKO_CanNotify,
                        ConfirmMessage = ce.DKO_ConfirmMessage,
                        CompanyId = ce.DKO_CompanyId ?? 0,
                        AskBeforeExecute = ce.DKO_AskBeforeExecute,
                        SaveBeforeExecute = ce.DKO_SaveBeforeExecute,
                        CsScriptName = ce.DKO_CsScriptNameInit,
                        CsScriptReferences = ce.DKO_CsScriptReferencesInit,
                        CsScriptGenerated = ce.DKO_CsScriptGeneratedInit,
                        CsScriptUser = ce.DKO_CsScriptUserInit,
                        CsScriptHosting = ce.DKO_CsScriptHostingInit
                    };
                    break;
                case ControlType.DocumentOwner:
                    result = new DocumentOwnerControl();
                    break;
                case ControlType.Message:
                    result = new MessageControl()
                    {
                        Title = ce.DKO_Title
                    };
                    break;
                case ControlType.Url:
                    result = new UrlWorkflowControl()
                    {

                    };
                    break;
                case ControlType.Multiline:
                    result = new MultilineWorkflowControl()
                    {
                        RowsCount = ce.DKO_RowsCount,
                        HideRowRemoving = ce.DKO_HideRowRemoving,
                        HideRowAdding = ce.DKO_HideRowAdding
                    };
                    break;
                default:
                    // A record whose DKO_DCTId has no case stops the whole conversion with this
                    // exception.
                    throw new Exception("wrong DKO_DCTId");

            }
            // Applies to any type that implements the interface, whatever its id.
            if (result is ISQLInitializableControl)
            {
                (result as ISQLInitializableControl).SqlQuery = ce.DKO_SqlQuery;
                (result as ISQLInitializableControl).InitType = (WorkflowControlInitType)(ce.DKO_InitType ?? 0);
                (result as ISQLInitializableControl).InitSqlCompanyId = ce.DKO_InitSqlCompanyId;
                (result as ISQLInitializableControl).IsInitiatedEveryTime = ce.DKO_IsInitiatedEveryTime;
                (result as ISQLInitializableControl).InitOrder = ce.DKO_InitOrder;
                (result as ISQLInitializableControl).IsInit = ce.DKO_IsInit;
                (result as ISQLInitializableControl).CsScriptNameInit = ce.DKO_CsScriptNameInit;
                (result as ISQLInitializableControl).CsScriptReferencesInit = ce.DKO_CsScriptReferencesInit;
                (result as ISQLInitializableControl).CsScriptGeneratedInit = ce.DKO_CsScriptGeneratedInit;
                (result as ISQLInitializableControl).CsScriptUserInit = ce.DKO_CsScriptUserInit;
            }

            // This list must contain only types that implement ICalculableWorkflowControl; any
            // other id here gives a null cast and a NullReferenceException.
            if (new List<ControlType>(){
                ControlType.Int,
                ControlType.Real,
                ControlType.Decimal,
                ControlType.String,
                ControlType.DateTime,
                ControlType.Message,
                ControlType.ERPContractor,
                ControlType.ERPDocument,
                ControlType.ERPArticle,
                ControlType.WorkflowDocuments,
                ControlType.List,
                ControlType.Multiline }.Contains((ControlType)ce.DKO_DCTId))
            {
                (result as ICalculableWorkflowControl).RelatedControls = new ObservableCollection<RelatedWorkflowControl>(ce.controlsRelations.ToList().ConvertAll(e => new RelatedWorkflowControl { RelationId = e.Id, Id = e.RelatedControlId }));
                (result as ICalculableWorkflowControl).ValueExpression = ce.DKO_ValueExpression;
                (result as ICalculableWorkflowControl).ExpressionEngineType = (ExpressionEngineType)(ce.DKO_ExpressionEngineType ?? 0);
                (result as ICalculableWorkflowControl).ExpressionCompanyId = ce.DKO_ExpressionCompanyId;
                (result as ICalculableWorkflowControl).CsScriptNameChange = ce.DKO_CsScriptNameChange;
                (result as ICalculableWorkflowControl).CsScriptGeneratedChange = ce.DKO_CsScriptGeneratedChange;
                (result as ICalculableWorkflowControl).CsScriptUserChange = ce.DKO_CsScriptUserChange;
                (result as ICalculableWorkflowControl).CsScriptReferencesChange = ce.DKO_CsScriptReferencesChange;
            }
            // Common settings are applied last, to whatever object the switch created.
            result.Id = ce.DKO_ID;
            result.Guid = ce.DKO_Guid;
            result.Position = ce.DKO_Pos;
            result.Name = ce.DKO_Name;
            result.DisplayName = ce.DKO_DisplayName;
            result.ReadOnly = ce.DKO_ReadOnly;
            result.Color = ce.DKO_Color;
            // A null ShowInList column reads back as 0.
            result.ShowInList = ce.DKO_GridView ?? 0;
            // IsRequired is copied back as the same raw byte the constructor stored.
            result.IsRequired = ce.DKO_IsRequired;
            // Only a stored value of exactly 1 counts as visible.
            result.Visible = ce.DKO_Visible == 1;
            // Layout flags are plain booleans and round-trip unchanged.
            result.FillEntireRow = ce.DKO_FillEntireRow;
            result.ControlPositionedInNewLine = ce.DKO_ControlPositionedInNewLine;
            return result;
        }

        public override string ToString()
        {
            // Unnamed records fall back to the type name.
            return DKO_Name ?? base.ToString();
        }
    }
}
