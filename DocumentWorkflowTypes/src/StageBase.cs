/*
 * Holds the settings of one workflow stage: its name, color, list position, notification
 * schedules, task time limits, automatic transition rules and links to other stages. Most setters
 * store the value in a backing field and then call NotifyOfPropertyChange, inherited from
 * NotifyObject, to raise a change notification. Several setters also change or re-announce
 * dependent properties. Designation controls IsNotFirstStage and the previous-stage deadline flag,
 * and TaskRealisationTimeLimit controls both reminder flags. Links to other stages and to an
 * attachment control are kept twice, as an object and as a nullable id, and each id getter prefers
 * the linked object's Id over the stored one. Subclasses can react to renames by overriding
 * OnNameChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace DocumentWorkflow.Types
{
    /// <summary>
    /// Описание базового класс модели для Stages
    /// </summary>
    public abstract class StageBase : NotifyObject
    {
        /// <summary>
        /// база
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Флаг описывающий пустой ли текущий этап
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                // Any negative Id marks the stage as empty, so -1 gives true while 0 and every
                // positive id give false.
                return Id < 0;
            }
        }

        /// <summary>
        /// Параметры контролов
        /// </summary>
        public IList<StageControlOptions> ControlOptions { get; set; }
        private string _name;
        /// <summary>
        /// Наименование этапа
        /// </summary>
        public string Name
        {
            get { return _name; }
            set
            {
                // The old name is captured before the field is overwritten so OnNameChanged can
                // receive both values. The hook runs after the notification, so an override
                // already sees the new name through Name.
                var oldValue = _name;
                _name = value;
                NotifyOfPropertyChange(() => Name);
                OnNameChanged(oldValue,_name);
            }
        }        
        private string _origin;
        public string Origin
        {
            get { return _origin; }
            set
            {
                _origin = value;
                NotifyOfPropertyChange(() => Origin);
            }
        }
        
        private string _proceeding;
        public string Proceeding
        {
	        get { return _proceeding;}
	        set { _proceeding = value; 
                    NotifyOfPropertyChange(() => Proceeding);
            }
        }
        /// <summary>
        /// цвет окраски этапа в списке
        /// </summary>
        private string _stageColor;
        public string StageColor
        {
            get { return _stageColor; }
            set
            {
                // A null color is replaced with white, "#FFFFFF", so after any assignment the
                // getter never returns null. Before the first assignment the field is still null.
                if (value == null)
                {
                    _stageColor = "#FFFFFF";
                }
                else
                {
                    _stageColor = value;
                }
                NotifyOfPropertyChange(() => StageColor);

            }
        }
        /// <summary>
        /// позиция этапа в списке, расчитывается согласно порядка этапов в workflow
        /// </summary>
        private int _position;
        public int Position
        {
            get { return _position; }
            set
            {
                this._position = value;
                NotifyOfPropertyChange(() => this.Position);
            }
        }
        /// <summary>
        /// этап утверждения
        /// </summary>
        private int _designation;
        public int Designation
        {
            get { return _designation; }
            set { _designation = value;
                // Assigning the value of Designation.First also switches off
                // AllowChangeTaskRealisationTimeLimitOnPreviousStage. Any other value leaves that
                // flag as it is, so moving away from First does not switch it back on.
                if (value == (int)Types.Designation.First)
                {
                    //Если это первый этап то запрещаем изменять срок обработки текущему сотуднику.
                    AllowChangeTaskRealisationTimeLimitOnPreviousStage = false;
                    NotifyOfPropertyChange(() => this.AllowChangeTaskRealisationTimeLimitOnPreviousStage);
                }
                NotifyOfPropertyChange(() => this.Designation);
                // IsNotFirstStage is computed from Designation and has no setter, so its change
                // has to be announced here whenever Designation is assigned.
                NotifyOfPropertyChange(() => this.IsNotFirstStage);
            }
        }

        /// <summary>
        /// отправить уведомление о просрочках
        /// </summary>		
        private bool _sendMailAboutOutstandings;
        /// <summary>
        /// Besides direct assignment, this flag is forced to false whenever
        /// TaskRealisationTimeLimit is set to false.
        /// </summary>
        public bool SendEmailAboutOutstandings
        {
            get { return _sendMailAboutOutstandings; }
            set
            {
                _sendMailAboutOutstandings = value;
                NotifyOfPropertyChange(() => this.SendEmailAboutOutstandings);
            }
        }

        /// <summary>
        /// Интервал отправки уведомления о просрочках
        /// </summary>
        private int _sendMailAboutOutstandingsDayInterval;
        public int SendEmailAboutOutstandingsDayInterval
        {
            get { return _sendMailAboutOutstandingsDayInterval; }
            set
            {
                _sendMailAboutOutstandingsDayInterval = value;
                NotifyOfPropertyChange(() => this.SendEmailAboutOutstandingsDayInterval);
            }

        }

        /// <summary>
        /// Время отправки уведомления о просрочках
        /// </summary>
        private int _sendMailAboutOutstandingsAtTime;
        public int SendEmailAboutOutstandingsAtTime
        {
            get { return _sendMailAboutOutstandingsAtTime; }
            set
            {
                _sendMailAboutOutstandingsAtTime = value;
                NotifyOfPropertyChange(() => this.SendEmailAboutOutstandingsAtTime);
            }
        }

        /// <summary>
        /// Пропускать не рабочие дни при отправке уведомления о просрочках
        /// </summary>
        private bool _sendMailAboutOutstandingsSkipWorkOff;
        public bool SendEmailAboutOutstandingsSkipWorkOff
        {
            get { return _sendMailAboutOutstandingsSkipWorkOff; }
            set
            {
                _sendMailAboutOutstandingsSkipWorkOff = value;
                NotifyOfPropertyChange(() => this.SendEmailAboutOutstandingsSkipWorkOff);
            }
        }

        /// <summary>
        /// Режим отправки уведомления о просрочках(по мин. или по часам)
        /// </summary>
        protected bool? _sendEmailAboutOutstandingsMode;
        public bool? SendEmailAboutOutstandingsMode
        {
            get { return _sendEmailAboutOutstandingsMode; }
            set
            {
                _sendEmailAboutOutstandingsMode = value;
            }
        }

        /// <summary>
        /// Отсылать уведомления о просрочках в дни недели
        /// </summary>
        protected DayOfWeek _sendEmailAboutOutstandingsDayOfTheWeeks;
        /// <summary>
        /// Holds a single DayOfWeek value, unlike SendEmailDaysOfTheWeek and
        /// SendEmailToObserverDaysOfTheWeek, which are plain ints.
        /// </summary>
        public DayOfWeek SendEmailAboutOutstandingsDaysOfTheWeek
        {
            get
            {
                return this._sendEmailAboutOutstandingsDayOfTheWeeks;
            }
            set
            {
                _sendEmailAboutOutstandingsDayOfTheWeeks = value;
                NotifyOfPropertyChange(() => this.SendEmailAboutOutstandingsDaysOfTheWeek);
            }
        }

        /// <summary>
        /// отправить уведомление о задачи
        /// </summary>
        private bool _sendReminderMail;
        /// <summary>
        /// Like SendEmailAboutOutstandings, this flag is forced to false when
        /// TaskRealisationTimeLimit is turned off.
        /// </summary>
        public bool SendReminderEmail
        {
            get { return _sendReminderMail; }
            set
            {
                _sendReminderMail = value;
                NotifyOfPropertyChange(() => this.SendReminderEmail);
            }
        }

        /// <summary>
        /// Интервал отправки уведомления о задачи
        /// </summary>
        private int _sendReminderMailDayInterval = 1;
        /// <summary>
        /// Starts at 1 from the field initializer, and the constructor assigns 1 again through the
        /// property.
        /// </summary>
        public int SendReminderEmailDayInterval
        {
            get { return _sendReminderMailDayInterval; }
            set
            {
                _sendReminderMailDayInterval = value;
                NotifyOfPropertyChange(() => this.SendReminderEmailDayInterval);
            }

        }

        /// <summary>
        /// Время отправки уведомления о задачи
        /// </summary>
        private int _sendReminderMailAtTime;
        public int SendReminderEmailAtTime
        {
            get { return _sendReminderMailAtTime; }
            set
            {
                _sendReminderMailAtTime = value;
                NotifyOfPropertyChange(() => this.SendReminderEmailAtTime);
            }
        }

        /// <summary>
        /// Пропускать не рабочие дни при отправке уведомления о задачи
        /// </summary>
        private bool _sendReminderMailSkipWorkOff;
        public bool SendReminderEmailSkipWorkOff
        {
            get { return _sendReminderMailSkipWorkOff; }
            set
            {
                _sendReminderMailSkipWorkOff = value;
                NotifyOfPropertyChange(() => this.SendReminderEmailSkipWorkOff);
            }
        }

        /// <summary>
        /// Режим отправки уведомления о задачи(по мин. или по часам)
        /// </summary>
        protected bool? _sendReminderEmailMode;
        public bool? SendReminderEmailMode
        {
            get { return this._sendReminderEmailMode; }
            set
            {
                this._sendReminderEmailMode = value;
            }
        }

        /// <summary>
        /// Отсылать уведомления о задачам в дни недели
        /// </summary>
        protected DayOfWeek _sendReminderEmailDayOfTheWeeks;
        public DayOfWeek SendReminderEmailDaysOfTheWeek
        {
            get
            {
                return this._sendReminderEmailDayOfTheWeeks;
            }
            set
            {
                this._sendReminderEmailDayOfTheWeeks = value;
                NotifyOfPropertyChange(() => this.SendReminderEmailDaysOfTheWeek);
            }
        }

        /// <summary>
        /// Режим отправки почты(по мин. или по часам)
        /// </summary>
        private byte _sendEmailMode;
        public byte SendEMailMode
        {
            get { return _sendEmailMode; }
            set
            {
                _sendEmailMode = value;
                NotifyOfPropertyChange(() => this.SendEMailMode);
            }
        }
        /// <summary>
        /// Интерва отправки почты
        /// </summary>
        private int _sendEmailDayInterval;
        public int SendEmailDayInterval { 
            get
            {
                return _sendEmailDayInterval;
            }
            set
            {
                _sendEmailDayInterval = value;
                NotifyOfPropertyChange(()=>this.SendEmailDayInterval);
            }
        }
        /// <summary>
        /// Во сколько отправить почту
        /// </summary>
        private int _sendEmailAtTime;
        public int SendEmailAtTime
        {
            get
            {
                return _sendEmailAtTime;
            }
            set
            {
                _sendEmailAtTime = value;
                NotifyOfPropertyChange(()=>this.SendEmailAtTime);
            }
        }
        /// <summary>
        /// Пропускать не рабочие дни при отсылки почты
        /// </summary>
        private bool _sendEmailSkipWorkOff;
        public bool SendEmailSkipWorkOff
        {
            get { return _sendEmailSkipWorkOff; }
            set {
                _sendEmailSkipWorkOff = value;
                NotifyOfPropertyChange(()=>this.SendEmailSkipWorkOff);
            }
        }
        /// <summary>
        /// Дни недели для отправки писем о переходе документов
        /// </summary>
        private int _sendEmailDaysOfTheWeek;
        public int SendEmailDaysOfTheWeek
        {
            get { return _sendEmailDaysOfTheWeek; }
            set {
                _sendEmailDaysOfTheWeek = value;
                NotifyOfPropertyChange(()=>this.SendEmailDaysOfTheWeek);
            }
        }

        /// <summary>
        /// Интервал отправки писем наблюдателям
        /// </summary>
        private int _sendEmailToObserverDayInterval;
        public int SendEmailToObserverDayInterval
        {
            get { return _sendEmailToObserverDayInterval; }
            set
            {
                _sendEmailToObserverDayInterval = value;
                NotifyOfPropertyChange(() => this.SendEmailToObserverDayInterval);
            }
        }

        /// <summary>
        /// Во сколько отправлять письма наблюдателям
        /// </summary>
        private int _sendEmailToObserverAtTime;
        public int SendEmailToObserverAtTime
        {
            get { return _sendEmailToObserverAtTime; }
            set
            {
                _sendEmailToObserverAtTime = value;
                NotifyOfPropertyChange(() => this.SendEmailToObserverAtTime);
            }
        }

        /// <summary>
        /// Пропускать не рабочие дни при отправке почты наблюдателям
        /// </summary>
        private bool _sendEmailToObserverSkipWorkOff;
        public bool SendEmailToObserverSkipWorkOff
        {
            get { return _sendEmailToObserverSkipWorkOff; }
            set
            {
                _sendEmailToObserverSkipWorkOff = value;
                NotifyOfPropertyChange(() => this.SendEmailToObserverSkipWorkOff);
            }
        }

        /// <summary>
        /// Дни недели для отправки писем наблюдателей о переходе документов
        /// </summary>
        private int _sendEmailToObserverDaysOfTheWeek;
        public int SendEmailToObserverDaysOfTheWeek
        {
            get { return _sendEmailToObserverDaysOfTheWeek; }
            set
            {
                _sendEmailToObserverDaysOfTheWeek = value;
                NotifyOfPropertyChange(() => this.SendEmailToObserverDaysOfTheWeek);
            }
        }

        /// <summary>
        /// Режим отправки писем наблюдателям
        /// </summary>
        private byte _sendEmailToObserverMode;
        public byte SendEMailToObserverMode
        {
            get { return _sendEmailToObserverMode; }
            set
            {
                _sendEmailToObserverMode = value;
                NotifyOfPropertyChange(() => this.SendEMailToObserverMode);
            }
        }

        /// <summary>
        /// ограничение на время исполнения задачи
        /// </summary>
        private bool _taskRealisationTimeLimit;
        public bool TaskRealisationTimeLimit { 
            get { return _taskRealisationTimeLimit; }
            set
            {
                _taskRealisationTimeLimit = value;

                //Для корректной работы л.о. управление полем "отправлять письма" и "отправлять напоминание"
                if(!_taskRealisationTimeLimit)
                {
                    SendReminderEmail = false;
                    SendEmailAboutOutstandings = false;
                }

                // This notification comes last, after the two dependent flags have already been
                // changed and announced.
                NotifyOfPropertyChange(()=> this.TaskRealisationTimeLimit);
            }
         }
        /// <summary>
        ///  флаг пропускать не рабочие дни при ограничении времени выполнения задачи
        /// </summary>
        private bool _taskRealisationTimeLimitSkipWorkOff;
        public bool TaskRealisationTimeLimitSkipWorkOff
        {
            get { return _taskRealisationTimeLimitSkipWorkOff; }
            set
            {
                _taskRealisationTimeLimitSkipWorkOff = value;
                NotifyOfPropertyChange(() => this.TaskRealisationTimeLimitSkipWorkOff);
            }
        }

        /// <summary>
        /// время для выполнения задачи(мин)
        /// </summary>
        private int _taskRealisationTimeLimitMinutes = 1;
        public int TaskRealisationTimeLimitMinutes
        {
            get { return _taskRealisationTimeLimitMinutes; }
            set
            {
                // Values below 1 are raised to 1. For example, 0 and -5 are both stored as 1,
                // while 30 is stored as 30.
                if (value < 1)
                {
                    _taskRealisationTimeLimitMinutes = 1;
                }
                else
                {
                    _taskRealisationTimeLimitMinutes = value;
                }
            }
        }
 
        /// <summary>
        /// Разрешить сотруднику изменять срок исполнения задачи на текущем этапе.
        /// </summary>
        private bool _allowChangeTaskRealisationTimeLimitOnCurrentStage;
        public bool AllowChangeTaskRealisationTimeLimitOnCurrentStage
        { 
            get { return _allowChangeTaskRealisationTimeLimitOnCurrentStage;}
            set
            {
                _allowChangeTaskRealisationTimeLimitOnCurrentStage = value;
                NotifyOfPropertyChange(()=>this.AllowChangeTaskRealisationTimeLimitOnCurrentStage);
            }
        }

        /// <summary>
        /// Разрешает сотруднику изменть срок исполнения задачи на предыдущем этапе.
        /// </summary>
        private bool _allowChangeTaskRealisationTimeLimitOnPreviousStage;
        /// <summary>
        /// Besides direct assignment, the Designation setter sets this to false when the stage
        /// becomes the first one.
        /// </summary>
        public bool AllowChangeTaskRealisationTimeLimitOnPreviousStage
        {
            get { return _allowChangeTaskRealisationTimeLimitOnPreviousStage; }
            set
            {
                _allowChangeTaskRealisationTimeLimitOnPreviousStage = value;
                NotifyOfPropertyChange(() => this.AllowChangeTaskRealisationTimeLimitOnPreviousStage);
            }
        }

        public bool IsNotFirstStage
        {
            get
            {
                // True for every designation except First, including int values that match no
                // named Designation member.
                return !(this.Designation == (int)Types.Designation.First);
            }
        }

        /// <summary>
        /// Время перехода
        /// </summary>
        private int? _propagateAfterTimeMinute;
        public int? PropagateAfterTimeMinutes
        {
            get
            {
                return this._propagateAfterTimeMinute;
            }
            set
            {
                // Notifications are raised only on a real change. Both setters announce both
                // PropagateAfterTimeMinutes and PropagateAfterTimeUnit, so changing either one
                // refreshes the pair.
                if(this._propagateAfterTimeMinute != value)
                {
                    this._propagateAfterTimeMinute = value;
                    this.NotifyOfPropertyChange(() => this.PropagateAfterTimeMinutes);
                    this.NotifyOfPropertyChange(() => this.PropagateAfterTimeUnit);
                }
            }
        }
        private int? _propagateAfterTimeUnit;
        public int PropagateAfterTimeUnit
        {
            get
            {
                // A missing unit is stored as 0 on the first read, so the getter never returns
                // null. After any read, the field is no longer null either.
                if (!_propagateAfterTimeUnit.HasValue)
                    _propagateAfterTimeUnit = 0;
                return _propagateAfterTimeUnit.Value;
            }
            set
            {
                // The stored int? is compared with the new int. Assigning 0 while the field is
                // still null counts as a change, but assigning 0 after a read does nothing,
                // because the getter has already stored 0.
                if (_propagateAfterTimeUnit != value)
                {
                    _propagateAfterTimeUnit = value;
                    NotifyOfPropertyChange(() => this.PropagateAfterTimeMinutes);
                    NotifyOfPropertyChange(() => this.PropagateAfterTimeUnit);
                }

            }
        }
        /// <summary>
        /// Условия
        /// </summary>
        private string _conditions;
        public string Conditions
        {
            get
            {
                return this._conditions;
            }
            set
            {
                this._conditions = value;
                this.NotifyOfPropertyChange(() => this.Conditions);
            }
        }
        /// <summary>
        /// Флаг пропускать нерабочие дни
        /// </summary>
        private bool _skipWorkOff;
        public bool SkipWorkOff
        {
            get
            {
                return this._skipWorkOff;
            }
            set
            {
                this._skipWorkOff = value;
                this.NotifyOfPropertyChange(() => SkipWorkOff);
            }
        }
        /// <summary>
        /// ид этапа перехода
        /// </summary>
        private int? _propagateToStageId;
        public int? PropagateToStageId
        {
            get
            {
                // The linked stage takes precedence. With a linked stage of Id 7 and a stored id
                // of 3 the result is 7; with no linked stage the result is 3, or null if nothing
                // was stored.
                if (this.PropagateToStage != null)
                {
                    return this.PropagateToStage.Id;
                }
                return _propagateToStageId;
            }
            set{
                // Only the fallback id is stored here, and it is used only while PropagateToStage
                // is null. This setter raises no notification.
                this._propagateToStageId = value;
            }
        }
        /// <summary>
        /// этап перехода
        /// </summary>
        private Stage _propagateToStage;
        /// <summary>
        /// Setting a stage leaves the stored fallback id untouched. While this property is
        /// non-null, PropagateToStageId reports this stage's Id instead of the fallback.
        /// </summary>
        public Stage PropagateToStage
        {
            get
            {
                return this._propagateToStage;
            }
            set
            {
                this._propagateToStage = value;
                this.NotifyOfPropertyChange(() => PropagateToStage);
            }
        }
        /// <summary>
        /// Этап утверждения
        /// </summary>
        private Stage _defaultStage;
        public Stage DefaultStage
        {
            get
            {
                return this._defaultStage;
            }
            set
            {
                // A stage object whose Name is null is treated as no stage, so both the id and the
                // object are cleared. The nested assignment of null stores null and raises the
                // notification before this call returns.
                if (value != null && value.Name == null)
                {
                    DefaultStageId = null;
                    DefaultStage = null;
                    return;
                }
                this._defaultStage = value;
                this.NotifyOfPropertyChange(() => DefaultStage);
            }
        }

        /// <summary>
        /// Флаг выполнения перехода после подтверждения данного этапа всеми операторами
        /// </summary>
        private bool _propagationAfterAllOperatorsApproval;
        public bool PropagationAfterAllOperatorsApproval
        {
            get
            {
                return this._propagationAfterAllOperatorsApproval;
            }
            set
            {
                this._propagationAfterAllOperatorsApproval = value;
                this.NotifyOfPropertyChange(() => PropagationAfterAllOperatorsApproval);
            }
        }

        private int? _documentApprovalStageId;

        public int? DocumentApprovalStageId
        {
            // Uses the same precedence as PropagateToStageId: the linked DocumentApprovalStage's
            // Id if a stage is linked, otherwise the stored id.
            get { return DocumentApprovalStage?.Id ?? _documentApprovalStageId; }
            set
            {
                _documentApprovalStageId = value;
                NotifyOfPropertyChange(() => DocumentApprovalStageId);
            }
        }

        private Stage _documentApprovalStage;

        /// <summary>
        /// When a stage is set here, its Id is what DocumentApprovalStageId reports, and any value
        /// stored in that property is ignored.
        /// </summary>
        public Stage DocumentApprovalStage
        {
            get { return _documentApprovalStage; }
            set
            {
                _documentApprovalStage = value;
                NotifyOfPropertyChange(() => DocumentApprovalStage);
            }
        }

        /// <summary>
        /// Идентификатор этапа утверждения
        /// </summary>
        private int? _defaultStageId;
        public int? DefaultStageId
        {
            get
            {
                // Returns DefaultStage's Id when a default stage is linked, otherwise the stored
                // fallback id. Because the DefaultStage setter rejects stages without a name, a
                // nameless stage never supplies the id here.
                return this.DefaultStage?.Id ?? this._defaultStageId;
            }
            set
            {
                // Assigning this does not touch DefaultStage, so a linked stage still overrides
                // the value.
                this._defaultStageId = value;
            }
        }
        /// <summary>
        /// Имя этапа утверждения
        /// </summary>
        public string DefaultStageName
        {
            get
            {
                // Null when no default stage is linked.
                return this.DefaultStage?.Name;
            }
        }
        /// <summary>
        /// Флаг активности перехода
        /// </summary>
        private bool _propagationEnabled;
        public bool PropagationEnabled
        {
            get
            {
                return _propagationEnabled;
            }
            set
            {
                _propagationEnabled = value;
                NotifyOfPropertyChange(()=>this.PropagationEnabled);
            }
        }
        /// <summary>
        /// дополнительные права
        /// </summary>
        private bool _additionalPermissions;
        public bool AdditionalPermissions
        {
            get { return _additionalPermissions; }
            set
            {
                _additionalPermissions = value;
                NotifyOfPropertyChange(() => this.AdditionalPermissions);
            }
        }
        /// <summary>
        /// Флаг автоматической смены владельца документа
        /// </summary>
        private bool _changeOwnerEnabled;
        public bool AutoChangeDocOwner {
            get
            {
                return _changeOwnerEnabled;
            }
            set
            {
                _changeOwnerEnabled = value;
                NotifyOfPropertyChange(()=>this.AutoChangeDocOwner);
            }
        }
        /// <summary>
        /// Флаг разрешения изменения доступов(Входящие/исходящие)
        /// </summary>
        private bool _allowExcludingPermissionsOnPreviousStage;
        public bool AllowExcludingPermissionsOnPreviousStage
        {
            get { return _allowExcludingPermissionsOnPreviousStage; }
            set
            {
                _allowExcludingPermissionsOnPreviousStage = value;
                NotifyOfPropertyChange(()=>this.AllowExcludingPermissionsOnPreviousStage);
            }
        }
        
        /// <summary>
        /// Флаг перехода документа в табель учета рабочего времени
        /// </summary>
        private bool _setInERPXLTimetable;
        public bool SetInERPXLTimetable
        {
            get
            {
                return this._setInERPXLTimetable;
            }
            set
            {
                this._setInERPXLTimetable = value;
                this.NotifyOfBeforePropertyChange(() => this.SetInERPXLTimetable);
            }
        }

        /// <summary>
        /// Флаг запрета отправлять документ на предыдущий этап
        /// </summary>
        private bool _disableReturnDocumentToPreviousStage;

        public bool DisableReturnDocumentToPreviousStage
        {
            get { return this._disableReturnDocumentToPreviousStage; }
            set
            {
                this._disableReturnDocumentToPreviousStage = value;
                this.NotifyOfBeforePropertyChange(() => DisableReturnDocumentToPreviousStage);
            }
        }

        /// <summary>
        /// Признак запрета работы с документом для операторов неработающих с ним на данном этапе
        /// </summary>
        private bool _permissionsForOperatorNotWorkingWithDocument;
        public bool PermissionsForOperatorNotWorkingWithDocument
        {
            get { return this._permissionsForOperatorNotWorkingWithDocument; }
            set
            {
                this._permissionsForOperatorNotWorkingWithDocument = value;
                this.NotifyOfBeforePropertyChange(() => this.PermissionsForOperatorNotWorkingWithDocument);
            }
        }

        /// <summary>
        /// Контрол вложений, который будет показан после загрузки документа
        /// </summary>
        private AttachmentWorkflowControl _attachmentControlAfterDocumentLoad;

        /// <summary>
        /// When a control is set, AttachmentControlToOpenAfterDocumentLoadId reports that control's
        /// Id instead of its own stored value.
        /// </summary>
        public AttachmentWorkflowControl AttachmentControlToOpenAfterDocumentLoad
        {
            get { return _attachmentControlAfterDocumentLoad; }
            set { _attachmentControlAfterDocumentLoad = value; }
        }

        /// <summary>
        /// This private auto-property serves as the backing store for the fallback id of the public
        /// property below.
        /// </summary>
        private int? _attachmentControlToOpenAfterDocumentLoadId { get; set; }

        public int? AttachmentControlToOpenAfterDocumentLoadId
        {
            // Prefers the linked control's Id over the stored fallback, following the same rule as
            // the stage id properties.
            get { return AttachmentControlToOpenAfterDocumentLoad?.Id ?? _attachmentControlToOpenAfterDocumentLoadId; }
            set { _attachmentControlToOpenAfterDocumentLoadId = value; }
        }


        public StageBase() {
            // ControlOptions starts as an empty list, so callers can add options right away unless
            // the list is later replaced.
            this.ControlOptions = new List<StageControlOptions>();
            //По умолчанию - TRUE
            this._additionalPermissions = true;

            //Дефоолтные значения.
            this._sendMailAboutOutstandingsDayInterval = 1;
            // The reminder interval is set through its property, so this step raises a change
            // notification during construction. The other defaults are written straight to their
            // fields.
            this.SendReminderEmailDayInterval = 1;

            this._taskRealisationTimeLimitMinutes = 1;
        }

        /// <summary>
        /// Called by the Name setter after the field has been updated and the notification raised.
        /// The base version does nothing.
        /// </summary>
        protected  virtual void OnNameChanged(string oldValue, string newValue)
        { }

        public override string ToString()
        {
            // Returns the stage name, which is null for a stage that was never named.
            return this.Name;
        }
    }
}
