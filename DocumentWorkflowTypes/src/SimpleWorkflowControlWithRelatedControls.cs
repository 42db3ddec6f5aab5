namespace DocumentWorkflow.Types
{
    using System.Collections.ObjectModel;
    using System.Linq;

    /// <summary>
    /// Kontrolka workflow zależna od innych kontrolek workflow
    /// </summary>
    public abstract class SimpleWorkflowControlWithRelatedControls : SimpleWorkflowControl,
        IUsableForCalculatingWorkflowControl, ICalculableWorkflowControl
    {
        /// <summary>
        /// RelatedControls starts as an empty collection, so Clone can enumerate it without a null
        /// check unless a caller assigns null.
        /// </summary>
        public SimpleWorkflowControlWithRelatedControls()
        {
            _relatedControls = new ObservableCollection<RelatedWorkflowControl>();
        }

        private ObservableCollection<RelatedWorkflowControl> _relatedControls;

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

        public virtual ExpressionEngineType ExpressionEngineType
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

        /// <summary>
        /// Wyażenie (wg składni JsonLogic), które zwraca wartość dla tej kontrolki bazując na wartości kontrolek powiązanych (obliczane na serwerze)
        /// </summary>
        private string _valueExpression;

        /// <summary>
        /// Virtual so that subclasses can change how the expression is stored or checked.
        /// </summary>
        public virtual string ValueExpression
        {
            get { return _valueExpression; }
            set
            {
                _valueExpression = value;
                NotifyOfPropertyChange(() => ValueExpression);
            }
        }

        /// <summary>
        /// Plain property with no change notification, unlike the other script members.
        /// </summary>
        public string CsScriptNameChange { get; set; }


        private string _csScriptGeneratedChange;
        private string _csScriptUserChange;
        private string _csScriptReferencesChange;

        /// <summary>
        /// Skrypt C# wygenerowany przez system
        /// </summary>
        public string CsScriptGeneratedChange
        {
            get { return _csScriptGeneratedChange; }
            set
            {
                _csScriptGeneratedChange = value;
                NotifyOfPropertyChange(() => CsScriptGeneratedChange);
            }
        }

        /// <summary>
        /// Skrypt C# definiowany przez użytkownika. Sugeruje się aby używane w nim funkcje miały unikalne nazwy np. -
        /// CalculateExpressionMyControl, nie mniej jednak wygenerowany C# istotnie nie ma prawa się skompilować jeżeli
        /// nazwa funkcji powtórzy się w definicji innej kontrolki
        /// </summary>
        public string CsScriptUserChange
        {
            get { return _csScriptUserChange; }
            set
            {
                _csScriptUserChange = value;
                NotifyOfPropertyChange(() => CsScriptUserChange);
            }
        }

        /// <summary>
        /// Referencje dodatkowe używane w przypadku kompliowania skryptu C# - mogą być zdefiniowane i zapisane w jednym miejscu,
        /// ale może okazać się konieczne aby skrypt użytkownika miał różne referencje niż skrypt systemowy.
        /// </summary>
        public string CsScriptReferencesChange
        {
            get { return _csScriptReferencesChange; }
            set
            {
                _csScriptReferencesChange = value;
                NotifyOfPropertyChange(() => CsScriptReferencesChange);
            }
        }

        /// <summary>
        /// MemberwiseClone shares reference members with the source, so RelatedControls is rebuilt
        /// from cloned items. Editing the copy's related controls then leaves the original
        /// untouched. ControlVariantsOptions stays shared.
        /// </summary>
        public override WorkflowControl Clone()
        {
            var c = (SimpleWorkflowControlWithRelatedControls) this.MemberwiseClone();
            c.RelatedControls =
                new ObservableCollection<RelatedWorkflowControl>(RelatedControls.Select(r => r.Clone()));
            return c;
        }
    }
}
