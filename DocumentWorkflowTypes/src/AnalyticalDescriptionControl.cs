/*
 * Holds the settings of an analytical description workflow control: its document type, work mode,
 * company and ERP department, related controls and expression scripts. Most setters store the
 * value and raise a change notification. Choosing an AnalyticalDescriptionDocumentType copies its
 * id into Type and its additional parameter, and may reload Properties through virtual hooks that
 * subclasses fill in. Type then decides, through WorkModeEnabled, whether a work mode may be
 * chosen or one is forced.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace DocumentWorkflow.Types
{
    public class AnalyticalDescriptionControl : WorkflowControl, IHasDocumentType,
        IUsableForCalculatingWorkflowControl, IEntity, ICalculableWorkflowControl,
        IHasCompanyId, IHasCanPreviewERPDocument, IDocumentConfirmableControl
    {
        private AnalyticalDescriptionControl.WorkModeType _workMode;

        private bool _canGenerateWithoutAD;
        private bool _staysInRelatedHistory;
        private int _companyId;
        private int _ERPDepartment;
        private bool _canPreviewERPDocument = true;

        protected int _type;
        protected AnalyticalDescriptionDocumentType _analyticalDescriptionDocumentType;

        /// <summary>
        /// The static constructor fills this once with both modes, ForElement first.
        /// </summary>
        public static IList<WorkModeType> WorkModeValues { get; set; }

        public int? AdditionalParameter { get; set; }

        public virtual List<AnalyticalDescriptionProperty> Properties { get; set; }

        public WorkModeType WorkMode
        {
            get { return _workMode; }
            set
            {
                // The hook runs only on a real change, but the notification below is raised on
                // every assignment.
                if (_workMode != value)
                {
                    _workMode = value;
                    OnAnalyticalDescriptionWorkModeChanged(value);
                }
                NotifyOfPropertyChange(() => WorkMode);
            }
        }

        public bool CanGenerateWithoutAD
        {
            get { return _canGenerateWithoutAD; }
            set
            {
                _canGenerateWithoutAD = value;
                NotifyOfPropertyChange(() => CanGenerateWithoutAD);
            }
        }

        public bool StaysInRelatedHistory
        {
            get { return _staysInRelatedHistory; }
            set
            {
                _staysInRelatedHistory = value;
                NotifyOfPropertyChange(() => StaysInRelatedHistory);
            }
        }

        public int CompanyId
        {
            get { return _companyId; }
            set
            {
                _companyId = value;
                // A zero or negative company clears the department through its setter, so
                // ERPDepartmentId raises its own notification as well.
                if (value <= 0)
                    ERPDepartmentId = 0;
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

        public int ERPDepartmentId
        {
            get { return _ERPDepartment; }
            set 
            { 
                _ERPDepartment = value; 
                NotifyOfPropertyChange(() => ERPDepartmentId); 
            }
        }

        /// <summary>
        /// Reading this property can change WorkMode. If the type lacks element mode it forces
        /// ForHeader, and if it lacks header mode it forces ForElement. When both are missing the
        /// second assignment wins and leaves ForElement. It returns true only when both modes are
        /// supported.
        /// </summary>
        public bool WorkModeEnabled
        {
            get
            {
                var elementWorkModeSupported = DocumentUtils.SupportElementWorkMode(Type);
                var headerWorkModeSupported = DocumentUtils.SupportHeaderWorkMode(Type);

                if (!elementWorkModeSupported || !headerWorkModeSupported)
                {
                    if (!elementWorkModeSupported)
                        WorkMode = WorkModeType.ForHeader;

                    if (!headerWorkModeSupported)
                        WorkMode = WorkModeType.ForElement;
                }
                return elementWorkModeSupported && headerWorkModeSupported;
            }
        }

        public int Type
        {
            get { return _type; }
            set
            {
                _type = value;
                // This notifies WorkModeEnabled rather than Type, so a bound view re-reads it and
                // the forced work mode is applied for the new type.
                NotifyOfPropertyChange(() => WorkModeEnabled);
            }
        }

        public AnalyticalDescriptionDocumentType AnalyticalDescriptionDocumentType
        {
            get { return _analyticalDescriptionDocumentType; }
            set
            {
                // Null and the current value are both ignored, so this setter cannot clear the
                // document type.
                if (value != null && value != _analyticalDescriptionDocumentType)
                {
                    _analyticalDescriptionDocumentType = value;
                    OnAnalyticalDescriptionDocumentTypeChanged(value);
                    AdditionalParameter = value.AdditionalParameter;
                    // This check must run before Type is reassigned below, because it compares the
                    // previous type id with the new one. For example, Type 3 with new id 5
                    // reloads, while Type 0 with Properties already loaded does not.
                    if ((Type != 0 && Type != value.Id) || !PropertiesLoaded())
                        UpdatePropertiesList();

                    Type = value.Id;

                    NotifyOfPropertyChange(() => AnalyticalDescriptionDocumentType);
                }
            }
        }


        public ObservableCollection<RelatedWorkflowControl> RelatedControls { get; set; }
        public ExpressionEngineType ExpressionEngineType { get; set; }
        public int? ExpressionCompanyId { get; set; }
        public string ValueExpression { get; set; }
        public string CsScriptNameChange { get; set; }
        public string CsScriptGeneratedChange { get; set; }
        public string CsScriptUserChange { get; set; }
        public string CsScriptReferencesChange { get; set; }

        public AnalyticalDescriptionControl()
        {
            RelatedControls = new ObservableCollection<RelatedWorkflowControl>();
        }

        static AnalyticalDescriptionControl()
        {
            WorkModeValues = new List<WorkModeType>()
            {
                WorkModeType.ForElement,
                WorkModeType.ForHeader
            };
        }

        /// <summary>
        /// The property setter runs the virtual hooks before RelatedControls is created, so
        /// overrides must not rely on it here. A null argument leaves Type at 0.
        /// </summary>
        public AnalyticalDescriptionControl(AnalyticalDescriptionDocumentType analyticalDescriptionDocumentType)
        {
            this.AnalyticalDescriptionDocumentType = analyticalDescriptionDocumentType;
            if (analyticalDescriptionDocumentType != null)
            {
                // Written to the field, so no WorkModeEnabled notification is raised. The setter
                // above has already stored the same id.
                _type = analyticalDescriptionDocumentType.Id;
                AdditionalParameter = analyticalDescriptionDocumentType.AdditionalParameter;
            }
            RelatedControls = new ObservableCollection<RelatedWorkflowControl>();
        }

        /// <summary>
        /// Returns null, not an empty array, when Properties is unset. Otherwise it returns the
        /// properties whose DocumentGroupType is not -1.
        /// </summary>
        public AnalyticalDescriptionProperty[] GetAssociatedApiProperties()
        {
            AnalyticalDescriptionProperty[] result = null;
            if (Properties != null)
            {
                result = Properties.Where(p => p.DocumentGroupType != -1).ToArray();
            }
            return result;
        }

        /// <summary>
        /// True if any control variant option is the content confirmation variant and is required.
        /// The next method does the same for integrity and accounts.
        /// </summary>
        public bool HasRequiredContentConfirmTerms()
        {
            return ControlVariantsOptions.Any(cvo => cvo.DKOVariant.Equals(ControlVariant.ConfirmOfContent) && cvo.Required);
        }

        public bool HasRequiredIntegrityAndAccountsConfirmTerms()
        {
            return ControlVariantsOptions.Any(cvo => cvo.DKOVariant.Equals(ControlVariant.ConfirmOfIntegrityAndAccounts) && cvo.Required);
        }

        public bool IsContentConfirmTermsEnabled
        {
            get;
            set;
        }

        public bool IsIntegrityAndAccountsConfirmTermsEnabled
        {
            get;
            set;
        }

        public override ControlType GetControlType()
        {
            return ControlType.AnalyticalDescription;
        }

        public override string ToString()
        {
            return string.Format("[AnalyticDescription] \"{0}\"", Name);
        }

        /// <summary>
        /// Overrides supply the loading. The base returns a task that is never started and does
        /// nothing.
        /// </summary>
        protected virtual Task UpdatePropertiesList()
        {
            return new Task(() => { });
        }

        /// <summary>
        /// The base treats any non-null list as loaded, even an empty one.
        /// </summary>
        protected virtual bool PropertiesLoaded()
        {
            return Properties != null;
        }
        #region Event managment

        protected virtual void OnAnalyticalDescriptionDocumentTypeChanged(AnalyticalDescriptionDocumentType value)
        { }

        protected virtual void OnAnalyticalDescriptionWorkModeChanged(WorkModeType workMode)
        { }
        #endregion

        public enum WorkModeType
        {
            ForHeader = 0,
            ForElement = 1
        }
    }
}
