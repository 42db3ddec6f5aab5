/*
 * Defines the data model for the controls that make up a workflow document card, plus the section
 * that groups them. Most concrete controls report their kind through GetControlType and label
 * themselves in ToString with a bracketed tag and their quoted Name. Most settings live in a
 * backing field whose setter stores the value and then raises a change notification named by a
 * lambda. ErpWorkflowControl holds the expression, SQL and script settings shared by the ERP
 * controls, and its Clone gives each copy its own related-controls list. ListWorkflowControl
 * exposes its inherited initialisation settings through the expression members instead of storing
 * them a second time.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Newtonsoft.Json;

namespace DocumentWorkflow.Types
{
    /// <summary>
    /// Date control whose DateAndTime flag chooses which pattern Format returns; everything else
    /// comes from the shared simple-control base.
    /// </summary>
    public class DateTimeWorkflowControl : SimpleWorkflowControlWithRelatedControls
    {
        private bool _dateAndTime;

        public override ControlType GetControlType()
        {
            return ControlType.DateTime;
        }

        public bool DateAndTime
        {
            get { return _dateAndTime; }
            set
            {
                _dateAndTime = value;

                NotifyOfPropertyChange(() => DateAndTime);
            }
        }

        /// <summary>
        /// Computed each time it is read, so it has no setter and no notification of its own; the
        /// DateAndTime setter notifies only DateAndTime. When the flag is true, the pattern is the
        /// date part, two spaces, then 24-hour time with seconds. When it is false, the pattern is
        /// the date part alone.
        /// </summary>
        public string Format
        {
            get { return _dateAndTime ? "yyyy-MM-dd  HH:mm:ss" : "yyyy-MM-dd"; }
        }

        public override string ToString()
        {
            return string.Format("[DateTime] \"{0}\"", Name);
        }
    }

    /// <summary>
    /// Numeric control that adds an integer NumberDecimal setting; the setter stores any int
    /// unchanged, including zero or negative values.
    /// </summary>
    public class DecimalWorkflowControl : SimpleWorkflowControlWithRelatedControls
    {
        private int _numberDecimal;

        public override ControlType GetControlType()
        {
            return ControlType.Decimal;
        }

        public int NumberDecimal
        {
            get { return _numberDecimal; }

            set
            {
                _numberDecimal = value;

                NotifyOfPropertyChange(() => NumberDecimal);
            }
        }

        public override string ToString()
        {
            return string.Format("[Decimal] \"{0}\"", Name);
        }
    }

    /// <summary>
    /// Named group of controls-with-value on the document card. It carries Id and Position integers
    /// and layout settings for column count and control width, and it takes part in the card
    /// through IWorkflowCardElement.
    /// </summary>
    public class DocumentControlsSection : NotifyObject, IWorkflowCardElement
    {
        private string _name;
        private IList<WorkflowControlWithValue> _controlsWithValue;
        /// <summary>
        /// Expansion state is kept out of JSON, and the property below carries the same attribute,
        /// so a deserialised section starts with it false.
        /// </summary>
        [JsonIgnore] private bool _isExpanded;
        /// <summary>
        /// Defaults to true, unlike the other flags. A new section, or a deserialised one whose
        /// JSON lacks the value, is therefore visible.
        /// </summary>
        private bool isVisible = true;

        public DocumentControlsSection()
        {
            // Starts with an empty observable collection, so callers can add controls without a
            // null check. The setter still accepts any IList, including null.
            ControlsWithValue = new ObservableCollection<WorkflowControlWithValue>();
        }

        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                NotifyOfPropertyChange(() => Name);
            }
        }

        /// <summary>
        /// Id, Position and the layout properties further down are plain auto-properties. Changing
        /// them raises no notification, unlike Name, IsExpanded and IsVisible.
        /// </summary>
        public int Id { get; set; }

        public int Position { get; set; }

        public IList<WorkflowControlWithValue> ControlsWithValue
        {
            get { return _controlsWithValue; }
            set
            {
                _controlsWithValue = value;

                NotifyOfPropertyChange(() => ControlsWithValue);
            }
        }

        [JsonIgnore]
        public bool IsExpanded
        {
            get { return _isExpanded; }
            set
            {
                _isExpanded = value;
                NotifyOfPropertyChange(() => IsExpanded);
            }
        }

        public bool IsVisible
        {
            get { return isVisible; }
            set
            {
                isVisible = value;
                NotifyOfPropertyChange(() => IsVisible);
            }
        }

        public bool IsStaticColumnCountMode { get; set; }

        public int ColumnCount { get; set; }

        public SectionColumnSize ControlsMaxWidth { get; set; }

        /// <summary>
        /// Joins Id and Name with one space; for example, Id 4 with Name "Costs" gives "4 Costs".
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} {1}", Id, Name);
        }
    }

    /// <summary>
    /// Adds no settings of its own to WorkflowControl; it only reports its kind and its label.
    /// </summary>
    public class DocumentOwnerControl : WorkflowControl
    {
        public override ControlType GetControlType()
        {
            return ControlType.DocumentOwner;
        }

        public override string ToString()
        {
            return string.Format("[DocumentOwner] \"{0}\"", Name);
        }
    }

    /// <summary>
    /// ERP control that adds a company id and a preview flag to the settings of ErpWorkflowControl.
    /// ErpContractorWorkflowControl below has the same members and differs only in its kind and
    /// label.
    /// </summary>
    public class ErpArticleWorkflowControl : ErpWorkflowControl, IHasCompanyId, IHasCanPreviewERPDocument
    {
        private int _companyId;

        public override ControlType GetControlType()
        {
            return ControlType.ERPArticle;
        }

        public override string ToString()
        {
            return string.Format("[ERPArticle] \"{0}\"", Name);
        }

        public int CompanyId
        {
            get { return _companyId; }
            set
            {
                _companyId = value;
                NotifyOfPropertyChange(() => CompanyId);
            }
        }

        public bool CanPreviewERPDocument
        {
            get { return _canPreviewERPDocument; }
            set
            {
                _canPreviewERPDocument = value;
                NotifyOfPropertyChange(() => CanPreviewERPDocument);
            }
        }

        /// <summary>
        /// Declared after the members, but field initialisers run before any constructor body, so
        /// preview starts allowed until it is set to false.
        /// </summary>
        private bool _canPreviewERPDocument = true;
    }

    /// <summary>
    /// Same members and defaults as the article control above; only GetControlType and ToString
    /// differ.
    /// </summary>
    public class ErpContractorWorkflowControl : ErpWorkflowControl, IHasCompanyId, IHasCanPreviewERPDocument
    {
        private int _companyId;

        public override ControlType GetControlType()
        {
            return ControlType.ERPContractor;
        }

        public override string ToString()
        {
            return string.Format("[ERPContractor] \"{0}\"", Name);
        }

        public int CompanyId
        {
            get { return _companyId; }
            set
            {
                _companyId = value;
                NotifyOfPropertyChange(() => CompanyId);
            }
        }

        public bool CanPreviewERPDocument
        {
            get { return _canPreviewERPDocument; }
            set
            {
                _canPreviewERPDocument = value;
                NotifyOfPropertyChange(() => CanPreviewERPDocument);
            }
        }

        private bool _canPreviewERPDocument = true;
    }

    /// <summary>
    /// ERP document control that adds a numeric document Type, a CEE document type string and a CEE
    /// configuration. Through IDocumentConfirmableControl it answers whether its variant options
    /// demand confirmation terms.
    /// </summary>
    public class ErpDocumentWorkflowControl : ErpWorkflowControl, IHasDocumentType, IHasCompanyId, IHasCanPreviewERPDocument,
        IDocumentConfirmableControl
    {
        private int _type;
        private int _companyId;
        private bool _canPreviewERPDocument = true;
        private string ceeDocumentType;
        private StringIdWithName _ceeConfiguration;

        public override ControlType GetControlType()
        {
            return ControlType.ERPDocument;
        }

        public override string ToString()
        {
            return string.Format("[ERPDocument] \"{0}\"", Name);
        }

        public int Type
        {
            get { return _type; }
            set
            {
                _type = value;

                NotifyOfPropertyChange(() => Type);
            }
        }

        public int CompanyId
        {
            get { return _companyId; }
            set
            {
                _companyId = value;

                NotifyOfPropertyChange(() => CompanyId);
            }
        }

        public bool CanPreviewERPDocument
        {
            get { return _canPreviewERPDocument; }
            set
            {
                _canPreviewERPDocument = value;
                NotifyOfPropertyChange(() => CanPreviewERPDocument);
            }
        }

        public string CEEDocumentType
        {
            get { return ceeDocumentType; }
            set
            {
                ceeDocumentType = value;
                NotifyOfPropertyChange(() => CEEDocumentType);
            }
        }

        public StringIdWithName CEEConfiguration
        {
            get { return _ceeConfiguration; }
            set
            {
                _ceeConfiguration = value;
                NotifyOfPropertyChange(() => CEEConfiguration);
            }

        }

        /// <summary>
        /// Scans the inherited ControlVariantsOptions and returns true only if one entry has the
        /// content-confirmation variant and is also marked Required. An empty list gives false, and
        /// a matching variant that is not required does not count.
        /// </summary>
        public bool HasRequiredContentConfirmTerms()
        {
            return this.ControlVariantsOptions.Any(cvo => cvo.DKOVariant.Equals(ControlVariant.ConfirmOfContent) && cvo.Required);
        }

        /// <summary>
        /// Same test for the integrity-and-accounts variant. The two checks are independent, so
        /// both can be true for one control.
        /// </summary>
        public bool HasRequiredIntegrityAndAccountsConfirmTerms()
        {
            return this.ControlVariantsOptions.Any(cvo => cvo.DKOVariant.Equals(ControlVariant.ConfirmOfIntegrityAndAccounts) && cvo.Required);
        }
    }

    /// <summary>
    /// Abstract base for the ERP controls above. It stores how a value is first set: InitType, with
    /// a column name, SQL query or init script, and the company for the query. It also stores how
    /// the value is recalculated: expression engine, expression and change script. Each script is
    /// kept as references, a generated part and a user part, separately for the change and init
    /// cases, together with the related controls involved.
    /// </summary>
    public abstract class ErpWorkflowControl : WorkflowControl, IUsableForCalculatingWorkflowControl, IEntity,
        ICalculableWorkflowControl, ISQLInitializableControl
    {
        private ObservableCollection<RelatedWorkflowControl> _relatedControls;
        private ExpressionEngineType _expressionEngineType;
        /// <summary>
        /// Nullable, like InitSqlCompanyId, so "no company chosen" is distinct from company 0,
        /// unlike the plain int CompanyId of the subclasses.
        /// </summary>
        private int? _expressionCompanyId;
        private string _valueExpression;
        private WorkflowControlInitType _initType;
        private string _columnName;
        private string _sqlQuery;
        private int? _initSqlCompanyId;
        private bool _isInitiatedEveryTime;

        private string _csScriptGeneratedChange;
        private string _csScriptUserChange;
        private string _csScriptReferencesChange;

        private string _csScriptReferencesInit;
        private string _csScriptGeneratedInit;
        private string _csScriptUserInit;

        public ErpWorkflowControl()
        {
            _relatedControls = new ObservableCollection<RelatedWorkflowControl>();
            // InitType is set to None explicitly rather than left to the enum's default value;
            // ExpressionEngineType is left at its default.
            _initType = WorkflowControlInitType.None;
        }

        public ObservableCollection<RelatedWorkflowControl> RelatedControls
        {
            get { return _relatedControls; }
            set
            {
                _relatedControls = value;
                NotifyOfPropertyChange(() => RelatedControls);
            }
        }

        public ExpressionEngineType ExpressionEngineType
        {
            get { return _expressionEngineType; }
            set
            {
                _expressionEngineType = value;
                NotifyOfPropertyChange(() => ExpressionEngineType);
            }
        }

        public int? ExpressionCompanyId
        {
            get { return _expressionCompanyId; }
            set
            {
                _expressionCompanyId = value;
                NotifyOfPropertyChange(()=> ExpressionCompanyId);
            }
        }

        public string ValueExpression
        {
            get { return _valueExpression; }
            set
            {
                _valueExpression = value;
                NotifyOfPropertyChange(() => ValueExpression);
            }
        }

        /// <summary>
        /// This name, CsScriptNameInit, IsInit, InitOrder and InitRequired are auto-properties, so
        /// changing them raises no notification.
        /// </summary>
        public string CsScriptNameChange { get; set; }

        public string CsScriptGeneratedChange
        {
            get { return _csScriptGeneratedChange; }
            set
            {
                _csScriptGeneratedChange = value;
                NotifyOfPropertyChange(() => CsScriptGeneratedChange);
            }
        }

        public string CsScriptUserChange
        {
            get { return _csScriptUserChange; }
            set
            {
                _csScriptUserChange = value;
                NotifyOfPropertyChange(() => CsScriptUserChange);
            }
        }

        public string CsScriptReferencesChange
        {
            get { return _csScriptReferencesChange; }
            set
            {
                _csScriptReferencesChange = value;
                NotifyOfPropertyChange(() => CsScriptReferencesChange);
            }
        }

        public WorkflowControlInitType InitType
        {
            get { return _initType; }
            set
            {
                _initType = value;
                NotifyOfPropertyChange(() => InitType);
            }
        }

        public string ColumnName
        {
            get { return _columnName; }
            set
            {
                _columnName = value;
                NotifyOfPropertyChange(() => ColumnName);
            }
        }

        public string SqlQuery
        {
            get { return _sqlQuery; }
            set
            {
                _sqlQuery = value;
                NotifyOfPropertyChange(() => SqlQuery);
            }
        }

        public string CsScriptNameInit { get; set; }
        public bool IsInit { get; set; }

        public string CsScriptReferencesInit
        {
            get { return _csScriptReferencesInit; }
            set
            {
                _csScriptReferencesInit = value;
                NotifyOfPropertyChange(() => CsScriptReferencesInit);
            }
        }

        public string CsScriptGeneratedInit
        {
            get { return _csScriptGeneratedInit; }
            set
            {
                _csScriptGeneratedInit = value;
                NotifyOfPropertyChange(() => CsScriptGeneratedInit);
            }
        }

        public string CsScriptUserInit
        {
            get { return _csScriptUserInit; }
            set
            {
                _csScriptUserInit = value;
                NotifyOfPropertyChange(() => CsScriptUserInit);
            }
        }

        public int? InitSqlCompanyId
        {
            get { return _initSqlCompanyId; }
            set
            {
                _initSqlCompanyId = value;
                NotifyOfPropertyChange(() => InitSqlCompanyId);
            }
        }

        public bool IsInitiatedEveryTime
        {
            get { return _isInitiatedEveryTime; }
            set
            {
                _isInitiatedEveryTime = value;
                NotifyOfPropertyChange(() => IsInitiatedEveryTime);
            }
        }

        /// <summary>
        /// Nullable, so a control can have no position in the init order at all, as opposed to
        /// position 0.
        /// </summary>
        public int? InitOrder { get; set; }

        public bool InitRequired { get; set; }

        /// <summary>
        /// MemberwiseClone makes a shallow copy, so the clone at first shares this control's
        /// RelatedControls collection. Replacing it with a new collection built from each related
        /// control's own Clone keeps adds and removes on one copy from reaching the other. Other
        /// reference-typed members stay shared. RelatedControls must be non-null here, or Select
        /// throws. Assigning through the setter also raises a RelatedControls notification on the
        /// clone.
        /// </summary>
        public override WorkflowControl Clone()
        {
            ErpWorkflowControl clonedControl = (ErpWorkflowControl)MemberwiseClone();
            clonedControl.RelatedControls = new ObservableCollection<RelatedWorkflowControl>(RelatedControls.Select(c => c.Clone()));
            return clonedControl;
        }
    }

    public class IntWorkflowControl : SimpleWorkflowControlWithRelatedControls
    {
        public override ControlType GetControlType()
        {
            return ControlType.Int;
        }

        public override string ToString()
        {
            return string.Format("[Int] \"{0}\"", Name);
        }
    }

    public class LabelWorkflowControl : WorkflowControl
    {
        public override ControlType GetControlType()
        {
            return ControlType.Label;
        }

        public override string ToString()
        {
            return string.Format("[Label] \"{0}\"", Name);
        }
    }

    /// <summary>
    /// Control with a fixed list of Values plus combo and search settings. Its expression members
    /// are read-only overrides derived from the inherited SqlQuery and InitType, so the query and
    /// engine are stored only once.
    /// </summary>
    public class ListWorkflowControl : SimpleWorkflowControlWithRelatedControls
    {
        private ObservableCollection<ListControlValue> values;
        private ComboType _comboType;
        private bool isSearchForAnyStringModeEnabled;
        private bool observerModeUsed;

        public ObservableCollection<ListControlValue> Values
        {
            get { return values; }
            set
            {
                values = value;
                NotifyOfPropertyChange(() => Values);
            }
        }

        public ComboType ComboType
        {
            get { return _comboType; }
            set
            {
                _comboType = value;
                NotifyOfPropertyChange(() => ComboType);
            }
        }

        public bool IsSearchForAnyStringModeEnabled
        {
            get { return isSearchForAnyStringModeEnabled; }
            set
            {
                isSearchForAnyStringModeEnabled = value;

                NotifyOfPropertyChange(() => IsSearchForAnyStringModeEnabled);
            }
        }

        /// <summary>
        /// Plain setter with no change notification, unlike the other settings of this control.
        /// </summary>
        public bool ObserverModeUsed
        {
            get { return observerModeUsed; }
            set { observerModeUsed = value; }
        }

        public override ControlType GetControlType()
        {
            return ControlType.List;
        }

        public ListWorkflowControl()
        {
            // Values starts empty so items can be added straight away; replacing the whole
            // collection through the setter raises a notification.
            Values = new ObservableCollection<ListControlValue>();
        }

        /// <summary>
        /// Read-only override: reading the value expression returns the inherited SqlQuery.
        /// </summary>
        public override string ValueExpression
        {
            get { return SqlQuery; }
        }

        /// <summary>
        /// Derives the engine from InitType. CsScript and SqlQueryStringKey are mapped by name.
        /// Every other init type, None included, is cast by its underlying number, so those members
        /// must be numbered the same in both enums. For example, an InitType holding 5 that is
        /// neither named case yields whatever ExpressionEngineType numbers as 5.
        /// </summary>
        public override ExpressionEngineType ExpressionEngineType
        {
            get
            {
                if (InitType == WorkflowControlInitType.CsScript)
                    return ExpressionEngineType.CsScript;
                if (InitType == WorkflowControlInitType.SqlQueryStringKey)
                    return ExpressionEngineType.SqlQueryStringKey;
                else
                    return (ExpressionEngineType) InitType;
            }
        }

        public override string ToString()
        {
            return string.Format("[List] \"{0}\"", Name);
        }
    }

    /// <summary>
    /// Adds a notifying Title to the shared simple-control settings.
    /// </summary>
    public class MessageControl : SimpleWorkflowControlWithRelatedControls
    {
        private string _title;

        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;

                NotifyOfPropertyChange(() => Title);
            }
        }

        public override ControlType GetControlType()
        {
            return ControlType.Message;
        }

        public override string ToString()
        {
            return string.Format("[Message] \"{0}\"", Name);
        }
    }

    /// <summary>
    /// Control built from Columns, Lists and column edit restrictions, with a company id, a row
    /// count and switches for enabling it, hiding row adding or removing, and mapping to an ERP
    /// control. It has no ToString override of its own.
    /// </summary>
    public class MultilineWorkflowControl : SimpleWorkflowControlWithRelatedControls
    {
        private bool _addingColumn;
        /// <summary>
        /// Defaults to true, so a new control starts enabled.
        /// </summary>
        private bool isEnabled = true;
        private int _companyId;
        private int _rowsCount;
        IList<ColumnStageEditRestrictions> editRestrictions;
        private bool _canMapToErpControl;
        private bool _hideRowRemoving;
        private bool _hideRowAdding;

        public MultilineWorkflowControl()
        {
            Lists = new ObservableCollection<MultiLineControlList>();
            Columns = new ObservableCollection<MultiLineControlColumn>();
            EditRestrictions = new List<ColumnStageEditRestrictions>();
            // New controls start with three rows. The collections start empty so they can be
            // filled without null checks. Lists and Columns are auto-properties, so replacing them
            // raises no notification.
            RowsCount = 3;
        }

        public bool AddingColumn
        {
            get { return _addingColumn; }
            set
            {
                _addingColumn = value;

                NotifyOfPropertyChange(() => AddingColumn);
            }
        }

        public int CompanyId
        {
            get { return _companyId; }
            set
            {
                _companyId = value;
                NotifyOfPropertyChange(() => CompanyId);
            }
        }

        public override ControlType GetControlType()
        {
            return ControlType.Multiline;
        }

        public bool IsEnabled
        {
            get { return isEnabled; }
            set
            {
                isEnabled = value;
                NotifyOfPropertyChange(() => IsEnabled);
            }
        }

        public int RowsCount
        {
            get { return _rowsCount; }
            set
            {
                _rowsCount = value;

                NotifyOfPropertyChange(() => RowsCount);
            }
        }

        public bool CanMapToErpControl
        {
            get { return _canMapToErpControl; }
            set
            {
                _canMapToErpControl = value;
                NotifyOfPropertyChange(() => CanMapToErpControl);
            }
        }

        public bool HideRowRemoving
        {
            get { return _hideRowRemoving; }
            set
            {
                _hideRowRemoving = value;

                NotifyOfPropertyChange(() => HideRowRemoving);
            }
        }

        public bool HideRowAdding
        {
            get { return _hideRowAdding; }
            set
            {
                _hideRowAdding = value;
                NotifyOfPropertyChange(() => HideRowAdding);
            }
        }

        public IList<MultiLineControlList> Lists { get; set; }

        public IList<MultiLineControlColumn> Columns { get; set; }

        public IList<ColumnStageEditRestrictions> EditRestrictions
        {
            get { return editRestrictions; }
            set
            {
                editRestrictions = value;

                NotifyOfBeforePropertyChange(() => EditRestrictions);
            }
        }
    }

    /// <summary>
    /// Same shape as DecimalWorkflowControl, with its own NumberDecimal, but it reports the Real
    /// kind.
    /// </summary>
    public class RealWorkflowControl : SimpleWorkflowControlWithRelatedControls
    {
        private int _numberDecimal;

        public override ControlType GetControlType()
        {
            return ControlType.Real;
        }

        public int NumberDecimal
        {
            get { return _numberDecimal; }
            set
            {
                _numberDecimal = value;

                NotifyOfPropertyChange(()=>NumberDecimal);
            }
        }

        public override string ToString()
        {
            return string.Format("[Real] \"{0}\"", Name);
        }
    }

    /// <summary>
    /// Meets the calculation interface with plain auto-properties. Unlike ErpWorkflowControl, none
    /// of them raise change notifications. Only RelatedControls gets a starting value, an empty
    /// collection.
    /// </summary>
    public class RelatedDocumentsControl : WorkflowControl, ICalculableWorkflowControl, IEntity
    {
        public RelatedDocumentsControl()
        {
            RelatedControls = new ObservableCollection<RelatedWorkflowControl>();
        }

        public ObservableCollection<RelatedWorkflowControl> RelatedControls { get; set; }

        public ExpressionEngineType ExpressionEngineType { get; set; }

        public int? ExpressionCompanyId { get; set; }

        public string ValueExpression { get; set; }
        public string CsScriptNameChange { get; set; }

        public string CsScriptGeneratedChange { get; set; }

        public string CsScriptUserChange { get; set; }

        public string CsScriptReferencesChange { get; set; }

        public override ControlType GetControlType()
        {
            return ControlType.RelatedDocuments;
        }

        public override string ToString()
        {
            return string.Format("[RelatedDocument] \"{0}\"", Name);
        }
    }

    public class SeparatorWorkflowControl : WorkflowControl
    {
        public override ControlType GetControlType()
        {
            return ControlType.Separator;
        }

        public override string ToString()
        {
            return string.Format("[Separator] \"{0}\"", Name);
        }

        /// <summary>
        /// Auto-property with no notification; a new separator starts with it false.
        /// </summary>
        public bool ShowDashedBorder { get; set; }
    }
}
