/*
 * Holds the settings of a workflow control that reports ControlType.WorkflowDocuments: which
 * workflow summaries it works with, whether only active documents are shown, and whether the
 * document dialog stays open after saving. It also carries calculation settings: related controls,
 * an expression with its engine and company, and C# change scripts. Every settable member except
 * CsScriptNameChange raises a change notification through NotifyObject, so bound views follow
 * edits. Clone is not overridden, so WorkflowControl's MemberwiseClone copy shares the
 * RelatedControls and WorkflowTypes collections with the source.
 */
using System.Collections.ObjectModel;

namespace DocumentWorkflow.Types
{
    /// <summary>
    /// Holds the same calculation and script members as SimpleWorkflowControlWithRelatedControls,
    /// but declared separately because this class derives straight from WorkflowControl.
    /// </summary>
    public class WorkflowDocumentsControl : WorkflowControl, ICalculableWorkflowControl, IUsableForCalculatingWorkflowControl
    {
        public WorkflowDocumentsControl()
        {
            // Both collections start empty so that bindings never see null.
            _relatedControls = new ObservableCollection<RelatedWorkflowControl>();
            _workflowTypes = new ObservableCollection<WorkflowSummary>();
        }

        private int _showOnlyActiveDocuments;

        /// <summary>
        /// Kept as an int rather than a bool.
        /// </summary>
        public int ShowOnlyActiveDocuments
        {
            get { return _showOnlyActiveDocuments; }
            set
            {
                _showOnlyActiveDocuments = value;
                NotifyOfPropertyChange(() => ShowOnlyActiveDocuments);
            }
        }

        private bool _dontCloseDocumentDialogAfterSave;

        public bool DontCloseDocumentDialogAfterSave
        {
            get { return _dontCloseDocumentDialogAfterSave; }
            set
            {
                _dontCloseDocumentDialogAfterSave = value;
                NotifyOfPropertyChange(() => DontCloseDocumentDialogAfterSave);
            }
        }

        private ObservableCollection<RelatedWorkflowControl> _relatedControls;

        /// <summary>
        /// Assigning a new collection raises RelatedControls once; adding or removing items raises
        /// only the collection's own events, not this property's. The same holds for WorkflowTypes.
        /// </summary>
        public ObservableCollection<RelatedWorkflowControl> RelatedControls
        {
            get { return _relatedControls; }
            set
            {
                _relatedControls = value;
                NotifyOfPropertyChange(() => RelatedControls);
            }
        }

        private ExpressionEngineType _expressionEngineType;

        /// <summary>
        /// Not virtual here, unlike the matching property in
        /// SimpleWorkflowControlWithRelatedControls, so subclasses cannot override it.
        /// </summary>
        public ExpressionEngineType ExpressionEngineType
        {
            get { return _expressionEngineType; }
            set
            {
                _expressionEngineType = value;
                NotifyOfPropertyChange(() => ExpressionEngineType);
            }
        }

        private int? _expressionCompanyId;

        public int? ExpressionCompanyId
        {
            get { return _expressionCompanyId; }
            set
            {
                _expressionCompanyId = value;
                NotifyOfPropertyChange(() => ExpressionCompanyId);
            }
        }

        private string _valueExpression;

        /// <summary>
        /// Also not virtual, so a subclass cannot change how the expression is stored or checked.
        /// </summary>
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
        /// Plain auto-property with no change notification, so the UI is not told when the script
        /// name changes.
        /// </summary>
        public string CsScriptNameChange { get; set; }

        private string _csScriptGeneratedChange;
        private string _csScriptUserChange;
        private string _csScriptReferencesChange;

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


        private ObservableCollection<WorkflowSummary> _workflowTypes;

        public ObservableCollection<WorkflowSummary> WorkflowTypes
        {
            get { return _workflowTypes; }
            set
            {
                _workflowTypes = value;
                NotifyOfPropertyChange(() => WorkflowTypes);
            }
        }

        /// <summary>
        /// This control type is what callers use to tell this control apart from the simple value
        /// controls.
        /// </summary>
        public override ControlType GetControlType()
        {
            return ControlType.WorkflowDocuments;
        }

        /// <summary>
        /// For Name "docs" this gives [WorkflowDocument] "docs"; the tag is singular, while the
        /// control type is WorkflowDocuments.
        /// </summary>
        public override string ToString()
        {
            return string.Format("[WorkflowDocument] \"{0}\"", Name);
        }
    }
}
