namespace DocumentWorkflow.Types
{
    /// <summary>
    /// Prosta kontrolka workflow (nie złożona)
    /// </summary>
    public abstract class SimpleWorkflowControl : WorkflowControl, ISQLInitializableControl
    {
        /// <summary>
        /// Backing fields for the init settings; InitType's setter also forces InitIdentifierType,
        /// so the two must be written through the properties, not the fields.
        /// </summary>
        private WorkflowControlInitType _initType;
        private WorkflowControlIdentifierType _initIdentifierType;
        /// <summary>
        /// Company context for the initialisation SQL; null means no company is chosen. Its backing
        /// field is declared at the bottom of the class.
        /// </summary>
        public int? InitSqlCompanyId
        {
            get { return _initSqlCompanyId; }
            set
            {
                _initSqlCompanyId = value;
                NotifyOfPropertyChange(() => InitSqlCompanyId);
            }
        }

        /// <summary>
        /// Typ inicjalizacji kontrolki (można skąd ją inicjować np. ERP lub BPM)
        /// </summary>
        public WorkflowControlInitType InitType
        {
            get { return _initType; }
            set
            {
                _initType = value;
                // An ERP document is always identified by an int, so choosing ErpDocument
                // overwrites any identifier type set earlier. Setting InitIdentifierType after
                // InitType can still undo this.
                if (value == WorkflowControlInitType.ErpDocument)
                    InitIdentifierType = WorkflowControlIdentifierType.Int;

                NotifyOfPropertyChange(() => InitType);
                // Self is raised too, so bindings that take the whole control re-evaluate when the
                // init type changes.
                NotifyOfPropertyChange(() => Self);
            }
        }


        public WorkflowControlIdentifierType InitIdentifierType
        {
            get { return _initIdentifierType; }
            set
            {
                _initIdentifierType = value;
                NotifyOfPropertyChange(() => InitIdentifierType);
            }
        }

        private ErpDocumentWorkflowControl _documentControl;

        /// <summary>
        /// Linked ERP document control used when the control is filled from an ERP document.
        /// </summary>
        public ErpDocumentWorkflowControl ErpDocumentControl
        {
            get { return _documentControl; }
            set
            {
                _documentControl = value;
                NotifyOfPropertyChange(() => ErpDocumentControl);
            }
        }

        /// <summary>
        /// Określa w jakiej kolejności mają być inicjalizowana kontrolka jeżeli są zależności od innych kontrolek
        /// </summary>
        public int? InitOrder { get; set; }

        private string _columnName;

        /// <summary>
        /// Obiekt SQL z którego dana kontrolka otrzyma informacje
        /// </summary>
        public string ColumnName
        {
            get { return _columnName; }
            set
            {
                _columnName = value;
                NotifyOfPropertyChange(() => ColumnName);
            }
        }

        private string _sqlQuery;

        /// <summary>
        /// Query that fills the control; ColumnName picks the column from its result.
        /// </summary>
        public string SqlQuery
        {
            get { return _sqlQuery; }
            set
            {
                _sqlQuery = value;
                NotifyOfPropertyChange(() => SqlQuery);
            }
        }

        private string _csScriptNameInit;

        /// <summary>
        /// Nazwa pliku CS z którego ma być inicjalizowana kontrolka 
        /// </summary>
        public string CsScriptNameInit
        {
            get { return _csScriptNameInit; }
            set
            {
                _csScriptNameInit = value;
                NotifyOfPropertyChange(() => CsScriptNameInit);
            }
        }

        /// <summary>
        /// Plain property with no change notification, so the UI is not told when it changes.
        /// </summary>
        public bool IsInit { get; set; }

        private string _csScriptReferencesInit;
        private string _csScriptGeneratedInit;
        private string _csScriptUserInit;

        /// <summary>
        /// Referencje dodatkowe używane w przypadku kompliowania skryptu C# pod kątem inicjalizacji kontrolki
        /// </summary>
        public string CsScriptReferencesInit
        {
            get { return _csScriptReferencesInit; }
            set
            {
                _csScriptReferencesInit = value;
                NotifyOfPropertyChange(() => CsScriptReferencesInit);
            }
        }

        /// <summary>
        /// Skrypt wygenerowany przez system używany w przypadku kompliowania skryptu C# pod kątem inicjalizacji kontrolki 
        /// </summary>
        public string CsScriptGeneratedInit
        {
            get { return _csScriptGeneratedInit; }
            set
            {
                _csScriptGeneratedInit = value;
                NotifyOfPropertyChange(() => CsScriptGeneratedInit);
            }
        }

        /// <summary>
        /// Skrypt utzytkownika służący do inicjalizacji kontrolki
        /// </summary>
       public string CsScriptUserInit
        {
            get { return _csScriptUserInit; }
            set
            {
                _csScriptUserInit = value;
                NotifyOfPropertyChange(() => CsScriptUserInit);
            }
        }

        private bool _isInitiatedEveryTime;

        /// <summary>
        /// Czy kontrolka powinna inicjować się za każdym razem kiedy jej wartość jest pobierana
        /// </summary>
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
        /// Czy kontrolka powinna ulec inicjalizacji za każdym razem kiedy wgrywana na serwer (dla nowych kontrolek, wprowadzonych lub zmodyfikowanych za pomocą gwarancji wersji UserRepositoryVersion po zmianie w UI to będzie true.
        /// </summary>
        public bool InitRequired { get; set; }

        protected SimpleWorkflowControl()
        {
        }

        private int? _initSqlCompanyId;
    }
}
