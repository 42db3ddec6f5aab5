/*
 * Describes a custom action control that can name executables, stored procedures on the DMS and
 * ERP sides, or a C# script assembled from references, a generated part and a user part, along
 * with confirmation and save-before-run options. Each setting sits in a backing field whose setter
 * stores the value and then raises a notification. CsScript has no field; it is computed from the
 * two script parts, so their setters announce it too. The calculation members are plain
 * auto-properties with no notification.
 */
using System.Collections.ObjectModel;

namespace DocumentWorkflow.Types
{
    /// <summary>
    /// Besides the action settings, it carries a company id and the related-controls and expression
    /// members of the calculation interfaces, as the ERP controls do.
    /// </summary>
    public class CustomActionControl : WorkflowControl, IHasCompanyId, IUsableForCalculatingWorkflowControl, IEntity, ICalculableWorkflowControl
    {
        private string _executableFile;
        /// <summary>
        /// Текст команды, выполняемый на сонове учетных данных сервера IIS для API.
        /// </summary>
        private string _executableIISFile;
        private string _dmsStoredProcedure;
        private string _erpStoredProcedure;

        /// <summary>
        /// Имя основного скрипта
        /// </summary>
        private string _csScriptName;
        /// <summary>
        /// Все ссылки
        /// </summary>
        private string _csScriptReferences;
        /// <summary>
        /// Сгенерированные директивы
        /// </summary>
        private string _csScriptGenerated;
        /// <summary>
        /// Пользовательские директивы
        /// </summary>
        private string _csScriptUser;
        /// <summary>
        /// Область выполнения
        /// </summary>
        private byte _csScriptHosting;

        private bool _canNotify;
        private string _confirmMessage;

        private bool _askBeforeExecute;
        private bool _saveBeforeExecute;
        private bool _isComplette;

        private int _companyId;

        public CustomActionControl()
        {
            // RelatedControls is the only member given a starting value, so related controls can
            // be added without a null check. The string settings all start null and the flags
            // false.
            RelatedControls = new ObservableCollection<RelatedWorkflowControl>();
        }

        /// <summary>
        /// Most setters here call NotifyOfBeforePropertyChange after storing the value.
        /// CsScriptHosting, CompanyId, IsComplette and the derived CsScript go through
        /// NotifyOfPropertyChange instead.
        /// </summary>
        public string ExecutableIISFile
        {
            get { return _executableIISFile; }
            set
            {
                _executableIISFile = value;
                NotifyOfBeforePropertyChange(() => ExecutableIISFile);
            }
        }

        public string ExecutableFile
        {
            get { return _executableFile; }
            set
            {
                _executableFile = value;
                NotifyOfBeforePropertyChange(() => ExecutableFile);
            }
        }

        public string DMSStoredProcedure
        {
            get { return _dmsStoredProcedure; }
            set
            {
                _dmsStoredProcedure = value;
                NotifyOfBeforePropertyChange(() => DMSStoredProcedure);
            }
        }

        public string ERPStoredProcedure
        {
            get { return _erpStoredProcedure; }
            set
            {
                _erpStoredProcedure = value;
                NotifyOfBeforePropertyChange(() => ERPStoredProcedure);
            }
        }

        public string CsScriptName
        {
            get { return _csScriptName; }
            set
            {
                _csScriptName = value;
                NotifyOfBeforePropertyChange(() => CsScriptName);
            }
        }

        public string CsScriptReferences
        {
            get { return _csScriptReferences; }
            set
            {
                _csScriptReferences = value;
                NotifyOfBeforePropertyChange(() => CsScriptReferences);
            }
        }

        public string CsScriptGenerated
        {
            get { return _csScriptGenerated; }
            set
            {
                _csScriptGenerated = value;
                NotifyOfBeforePropertyChange(() => CsScriptGenerated);
                // CsScript is built from this value, so its notification is raised here as well;
                // the user-part setter does the same, so either change refreshes it.
                NotifyOfPropertyChange(() => CsScript);
            }
        }

        public string CsScriptUser
        {
            get { return _csScriptUser; }
            set
            {
                _csScriptUser = value;
                NotifyOfBeforePropertyChange(() => CsScriptUser);
                NotifyOfPropertyChange(() => CsScript);
            }
        }

        public byte CsScriptHosting
        {
            get { return _csScriptHosting; }
            set
            {
                _csScriptHosting = value;
                NotifyOfPropertyChange(() => CsScriptHosting);
            }
        }

        /// <summary>
        /// Joins the generated part before the user part with no separator. C# treats a null
        /// operand as empty, so with both parts null the result is an empty string. Generated "A"
        /// with user "B" gives "AB".
        /// </summary>
        public string CsScript
        {
            get { return CsScriptGenerated + CsScriptUser; }
        }

        public bool CanNotify
        {
            get { return _canNotify; }
            set
            {
                _canNotify = value;

                NotifyOfBeforePropertyChange(() => CanNotify);
            }
        }

        public string ConfirmMessage
        {
            get { return _confirmMessage; }
            set
            {
                _confirmMessage = value;

                NotifyOfBeforePropertyChange(() => ConfirmMessage);
            }
        }

        public bool AskBeforeExecute
        {
            get { return _askBeforeExecute; }
            set
            {
                _askBeforeExecute = value;

                NotifyOfBeforePropertyChange(() => AskBeforeExecute);
            }
        }

        public bool SaveBeforeExecute
        {
            get { return _saveBeforeExecute; }
            set
            {
                _saveBeforeExecute = value;

                NotifyOfBeforePropertyChange(() => SaveBeforeExecute);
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

        public bool IsComplette
        {
            get { return this._isComplette; }
            set
            {
                this._isComplette = value;
                this.NotifyOfPropertyChange(() => this.IsComplette);
            }
        }

        /// <summary>
        /// These meet the calculation interfaces with plain auto-properties. Changing them raises
        /// no notification, and ExpressionEngineType starts at its enum default.
        /// </summary>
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
            return ControlType.CustomAction;
        }
    }
}
