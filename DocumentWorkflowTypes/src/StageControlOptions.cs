/*
 * Holds how one workflow control is handled on one stage: whether it is visible, read-only or
 * required, whether and in what order it is initialized, and which variant of the control applies.
 * The Visible, ReadOnly, Required, Init and InitOrder setters all delegate to the public
 * Set…ForControlsOptions methods, and the first four of these keep the flags consistent by
 * resetting related ones. A hidden control is never read-only or required, while read-only and
 * required exclude each other and each forces the control visible. The Show… properties use the
 * control's runtime type and the variant to decide whether each flag is offered at all. A new
 * instance starts visible with the Normal variant.
 */
namespace DocumentWorkflow.Types
{
    public class StageControlOptions : NotifyObject, IStageOptions
    {
        /// <summary>
        /// Контрола
        /// </summary>
        private WorkflowControl _control;
        public WorkflowControl Control
        {
            get
            {
                return this._control;
            }
            set
            {
                this._control = value;
                // ShowReadOnly depends on the control's type, so it is announced whenever the
                // control changes. Name also reads from the control.
                NotifyOfPropertyChange(() => ShowReadOnly);
            }
        }
        /// <summary>
        /// Имя
        /// </summary>
        public string Name
        {
            get
            {
                // Without a control there is no display name, so Name is null.
                if (Control == null)
                    return null;
                return Control.DisplayName;
            }
            
        }


        /// <summary>
        /// Вариант контрола
        /// </summary>
        private ControlVariant _variant;
        public ControlVariant Variant
        {
            get
            {
                return _variant;
            }
            set
            {
                _variant = value;
                NotifyOfPropertyChange(() => Variant);
            }
        }

        public StageControlOptions()
        {
            //По умолчанию контрол видим!(Ранее был 'false')
            this.Visible = true;
            //По умолчанию, будем считать, что этот контрол обычный. 
            this.Variant = ControlVariant.Normal;
        }
        /// <summary>
        /// Runs the default constructor first, so the options are already visible and Normal before
        /// the control is attached.
        /// </summary>
        public StageControlOptions(WorkflowControl control) : this()
        {
            this.Control = control;
        }
        public StageControlOptions(WorkflowControl control, ControlVariant variant) : this(control)
        {
            this.Variant = variant;
            // Normal keeps the visibility set by the default constructor. The ERP variants and
            // MapToErpControl start hidden, which through SetVisibleForControlsOptions also clears
            // ReadOnly and Required. Any other variant is made visible.
            switch(Variant)
            {
                case ControlVariant.Normal:
                    break;
                case ControlVariant.ERPContract:
                case ControlVariant.ERPArticle:
                case ControlVariant.ERPDocument:
                case ControlVariant.MapToErpControl:
                    {
                        this.Visible = false;
                        break;
                    }
                default:
                    {
                        this.Visible = true;
                        break;
                    }
            }
            
        }


        #region Общие параметры
        /// <summary>
        /// Видим ли контрол
        /// </summary>
        private bool _visible;
        public bool Visible
        {
            get { return this._visible; }
            set
            {
                // Every change goes through SetVisibleForControlsOptions, so the flag rules apply
                // however the value is set.
                this.SetVisibleForControlsOptions(value);                
            }
        }
        /// <summary>
        /// только чтение
        /// </summary>
        private bool _readOnly;
        public bool ReadOnly
        {
            get
            {
                return this._readOnly;
            }
            set
            {
                this.SetReadOnlyForControlsOptions(value);                
            }
        }
        /// <summary>
        /// обязательно к заполнению
        /// </summary>
        private bool _required;
        public bool Required
        {
            get
            {
                return this._required;
            }
            set
            {
                this.SetRequiredForControlsOptions(value);                
            }
        }
        /// <summary>
        /// Возможна ли инициализация
        /// </summary>
        private bool _init = false;
        public bool Init
        {
            get
            {
                return _init;
            }
            set
            {
                SetInitForControlsOptions(value);
            }
        }
        /// <summary>
        /// Порядок инициализации
        /// </summary>
        private int _initOrder;
        public int InitOrder
        {
            get
            {
                return _initOrder;                
            }
            set
            {
                SetInitOrderForControlsOptions(value);
            }
        }

        /// <summary>
        /// Показывать ли флаг видимости
        /// </summary>
        public bool ShowVisible
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Показывать ли флаг только для чтения
        /// </summary>
        public bool ShowReadOnly
        {
            get
            {
                // These are runtime type checks, so a null Control passes all of them, and only
                // the MapToErpControl variant can then hide the flag.
                return
                    !(this.Control is AnalyticalDescriptionDocumentControl)
                    //для Labelcontrol тоже не может быть установило сейчас  ибо определение недостаточно доработанно чтобы менять видимость
                    && !(this.Control is LabelWorkflowControl)
                    && !(this.Control is MessageControl)
                    //Причина: пока что доступно только чтения
                    && !(this.Variant == ControlVariant.MapToErpControl);

            }
        }
        /// <summary>
        /// Показывать ли флаг обязательности к заполнению
        /// </summary>
        public bool ShowRequired
        {
            get
            {
                return
                 !(this.Control is RelatedDocumentsControl)
                 //для Labelcontrol тоже не может быть установило сейчас  ибо определение недостаточно доработанно чтобы менять видимость
                 && !(this.Control is LabelWorkflowControl)
                 && !(this.Control is MessageControl)
                 //Причина: пока что доступно только чтения
                 && !(this.Variant == ControlVariant.MapToErpControl);
            }
        }
        /// <summary>
        /// Показывать ли флаг для выполнения операции инициализации на данном этапе
        /// </summary>
        public bool ShowInit
        {
            get
            {
                // The cast to ISQLInitializableControl runs only after one of the listed type
                // checks has passed, because && stops at the first false operand. A null Control
                // therefore yields false.
                bool showForSqlQuery = (
                            (this.Control is TextWorkflowControl ||
                            this.Control is IntWorkflowControl ||
                            this.Control is RealWorkflowControl ||
                            this.Control is DecimalWorkflowControl ||
                            this.Control is DateTimeWorkflowControl ||
                            this.Control is ListWorkflowControl ||
                            this.Control is ErpWorkflowControl ||
                            this.Control is MultilineWorkflowControl)
                            && (((ISQLInitializableControl)this.Control).InitType == WorkflowControlInitType.SqlQuery ||
                            ((ISQLInitializableControl)this.Control).InitType == WorkflowControlInitType.SqlXLQuery ||
                            ((ISQLInitializableControl)this.Control).InitType == WorkflowControlInitType.SqlQueryStringKey ||
                            ((ISQLInitializableControl)this.Control).InitType == WorkflowControlInitType.OqlERPQueryStringKey));

                bool showForCsScript = (
                            (this.Control is TextWorkflowControl ||
                            this.Control is IntWorkflowControl ||
                            this.Control is RealWorkflowControl ||
                            this.Control is DecimalWorkflowControl ||
                            this.Control is DateTimeWorkflowControl ||
                            this.Control is ListWorkflowControl ||
                            this.Control is ErpContractorWorkflowControl ||
                            this.Control is ErpArticleWorkflowControl ||
                            this.Control is ErpDocumentWorkflowControl||
                            this.Control is MultilineWorkflowControl)
                            && ((ISQLInitializableControl)this.Control).InitType == WorkflowControlInitType.CsScript);
                // Both kinds of initialization are offered only for the Normal variant. For
                // example, a TextWorkflowControl with InitType CsScript gives true as Normal and
                // false as ERPContract.
                return (showForSqlQuery || showForCsScript) && Variant == ControlVariant.Normal;
            }
        }

        /// <summary>
        /// Установить видимость для всех контролов, не учитывая Control
        /// </summary>
        /// <param name="value"></param>
        public void SetVisibleForControlsOptions(bool value)
        {                        
            // The field is written first so the nested setters see the new value. Hiding also
            // clears ReadOnly and Required, and because both are set to false, those calls end
            // without touching Visible again.
            this._visible = value;
            if (!this._visible)
            {
                this.ReadOnly = false;
                this.Required = false;
            }            
            NotifyOfPropertyChange(() => this.Visible);
        }
        /// <summary>
        /// Установить доступность для редактирования для всех контролов, не учитывая Control
        /// </summary>
        /// <param name="value"></param>
        public void SetReadOnlyForControlsOptions(bool value)
        {
            // Turning read-only on clears Required and forces Visible to true.
            // SetRequiredForControlsOptions(false) and SetVisibleForControlsOptions(true) change
            // nothing further, so the chain stops there. Turning read-only off leaves the other
            // flags alone.
            this._readOnly = value;
            if (this._readOnly)
            {
                this.Required = false;
                this.Visible = true;
            }
            NotifyOfPropertyChange(() => this.ReadOnly);
        }
        /// <summary>
        /// Установить обязательность для всех контролов, не учитывая Control
        /// </summary>
        /// <param name="value"></param>
        public void SetRequiredForControlsOptions(bool value)
        {
            // Mirrors the read-only rule: making a control required clears ReadOnly and forces
            // Visible. For example, a hidden control set to required ends up visible, editable and
            // required.
            this._required = value;
            if (this._required)
            {
                this.ReadOnly = false;
                this.Visible = true;
            }
            NotifyOfPropertyChange(() => this.Required);
        }
        /// <summary>
        /// Установить возможность инициализации
        /// </summary>
        /// <param name="value"></param>
        public void SetInitForControlsOptions(bool value)
        {
            _init = value;
            // Switching initialization off resets InitOrder to 0 through its property, which
            // raises its own notification. Switching it on keeps the current order.
            if (!value)
                InitOrder = 0;
            NotifyOfPropertyChange(() => Init);
        }
        /// <summary>
        /// Установить порядок инициализации
        /// </summary>
        /// <param name="value"></param>
        public void SetInitOrderForControlsOptions(int value)
        {
            // No range check is made here, so any int, including a negative one, is stored.
            _initOrder = value;
            NotifyOfPropertyChange(() => InitOrder);
        }
        #endregion
        public override string ToString()
        {
            // Formats as name, variant and visibility, for example "Amount - Normal Visible:True".
            // A null Name appears as an empty string in the output.
            return string.Format("{0} - {1} Visible:{2}",  this.Name, this.Variant, this.Visible);
        }
    }
}
