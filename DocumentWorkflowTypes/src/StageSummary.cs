/*
 * Holds the observable state of one workflow stage for data binding. Most settable properties
 * write a private backing field and then raise a change notification through NotifyObject. Id,
 * Message, AdditionalPermissions, Designation, HasPermissions, the approval fields and a few flags
 * are plain auto-properties that raise nothing. TimeOverLimitInMinutes is computed from
 * TimeOnStageInMinutes and TaskRealisationTimeLimitMinutes, and only the TimeOnStageInMinutes
 * setter announces it. The constructor gives DocumentApprovalUsers an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DocumentWorkflow.Types
{
    /// <summary>
    /// Observable summary of one workflow stage: assignee, optional replacement, time limits and
    /// approvers.
    /// </summary>
    public class StageSummary : NotifyObject
    {
        private string _name;
        private string _origin;
        private string _proceeding;
        private string _personName;
        /// <summary>
        /// A plain int, so a stage with no assigned person reads 0, while the replacement id below
        /// is nullable and can hold null.
        /// </summary>
        private int _personId;
        private string _replacementPersonName;
        private int? _replacementPersonId;
        private string _personCompanyName;
        private string _replacementPersonCompanyName;
        private DateTime _createDate;
        private bool _autoChangeDocOwner;
        /// <summary>
        /// Nullable minutes; null here is what TimeOverLimitInMinutes takes as no limit, and it
        /// then returns null.
        /// </summary>
        private int? _taskRealisationTimeLimitMinutes;
        private int? _taskRealisationTimeLimitMinutesLeft;

        /// <summary>
        /// Setting this raises two notifications, one for itself and one for the derived overrun.
        /// </summary>
        private int _timeOnStageInMinutes;

        private bool _setInERPXLTimetable;
        private bool _isReturnFromStage;
        private int _position;
        public StageSummary()
        {
            // Starts with an empty list so DocumentApprovalUsersDefined does not fail before
            // approvers are assigned.
            DocumentApprovalUsers = Enumerable.Empty<DocumentApprovalUser>().ToList();
        }

        /// <summary>
        /// Auto-property without notification, so a bound view is not told when the id is assigned.
        /// </summary>
        public int Id
        {
            get;
            set;
        }

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
                // The notification is raised after the field is written, so handlers that read
                // Name get the new value; every notifying setter here follows the same order.
                NotifyOfPropertyChange(() => Name);
            }
        }

        public string Origin
        {
            get { return _origin; }
            set
            {
                _origin = value;
                NotifyOfPropertyChange(() => Origin);
            }
        }

        public string Proceeding
        {
            get { return _proceeding; }
            set
            {
                _proceeding = value;
                NotifyOfPropertyChange(() => Proceeding);
            }
        }

        public string PersonName
        {
            get { return _personName; }
            set
            {
                _personName = value;
                NotifyOfPropertyChange(() => PersonName);
            }
        }

        public int PersonId
        {
            get { return _personId; }
            set
            {
                _personId = value;
                NotifyOfPropertyChange(() => PersonId);
            }
        }

        public string PersonCompanyName
        {
            get { return _personCompanyName; }
            set
            {
                _personCompanyName = value;
                NotifyOfPropertyChange(() => PersonCompanyName);
            }
        }

        public string ReplacementPersonName
        {
            get { return _replacementPersonName; }
            set
            {
                _replacementPersonName = value;
                NotifyOfPropertyChange(() => ReplacementPersonName);
            }
        }

        public int? ReplacementPersonId
        {
            get { return _replacementPersonId; }
            set
            {
                _replacementPersonId = value;
                NotifyOfPropertyChange(() => ReplacementPersonId);
            }
        }

        public string ReplacementPersonCompanyName
        {
            get { return _replacementPersonCompanyName; }
            set
            {
                _replacementPersonCompanyName = value;
                NotifyOfPropertyChange(() => ReplacementPersonCompanyName);
            }
        }

        /// <summary>
        /// Virtual with no change notification, so bound views do not refresh when it is set.
        /// </summary>
        public virtual bool HasPermissions { get; set; }
        public DateTime CreateDate
        {
            get { return _createDate; }
            set
            {
                _createDate = value;
                NotifyOfPropertyChange(() => CreateDate);
            }
        }

        /// <summary>
        /// Message, AdditionalPermissions and Designation are plain auto-properties, so their
        /// assignments reach bound views only when something else triggers a refresh.
        /// </summary>
        public string Message { get; set; }

        public bool AdditionalPermissions { get; set; }

        public Designation Designation { get; set; }

        public bool AutoChangeDocOwner
        {
            get { return _autoChangeDocOwner; }
            set
            {
                _autoChangeDocOwner = value;
                NotifyOfPropertyChange(() => AutoChangeDocOwner);
            }
        }

        /// <summary>
        /// This setter announces only itself. TimeOverLimitInMinutes depends on this value but is
        /// re-announced only from the TimeOnStageInMinutes setter.
        /// </summary>
        public int? TaskRealisationTimeLimitMinutes
        {
            get { return _taskRealisationTimeLimitMinutes; }
            set
            {
                _taskRealisationTimeLimitMinutes = value;
                NotifyOfPropertyChange(() => TaskRealisationTimeLimitMinutes);
            }
        }

        /// <summary>
        /// Stored as given; nothing in this class derives it from the limit or from the time
        /// already spent on the stage.
        /// </summary>
        public int? TaskRealisationTimeLimitMinutesLeft
        {
            get { return _taskRealisationTimeLimitMinutesLeft; }
            set
            {
                _taskRealisationTimeLimitMinutesLeft = value;
                NotifyOfPropertyChange(() => TaskRealisationTimeLimitMinutesLeft);
            }
        }

        public bool AllowChangeTaskRealisationTimeLimit { get; set; }

        /// <summary>
        /// A plain flag that TimeOverLimitInMinutes does not read; the overrun looks only at
        /// whether the nullable minutes limit has a value.
        /// </summary>
        public bool TaskRealisationTimeLimit { get; set; }

        public int TimeOnStageInMinutes
        {
            get { return _timeOnStageInMinutes; }
            set
            {
                _timeOnStageInMinutes = value;
                NotifyOfPropertyChange(() => TimeOnStageInMinutes);
                // TimeOverLimitInMinutes is derived from this value, so it is notified here as
                // well.
                NotifyOfPropertyChange(() => TimeOverLimitInMinutes);
            }
        }

        /// <summary>
        /// Minutes spent beyond the limit, or null when there is no limit or it is not exceeded;
        /// for example 130 on stage with a 90 limit gives 40.
        /// </summary>
        public int? TimeOverLimitInMinutes
        {
            // The comparison is strict, so with a 90 limit, 90 minutes on stage gives null and 60
            // also gives null; only values above the limit give a number, such as 91 giving 1.
            get
            {
                // Comparing with a null int? is false, so a missing limit yields null before Value
                // is read.
                return TimeOnStageInMinutes > TaskRealisationTimeLimitMinutes && TaskRealisationTimeLimitMinutes.HasValue ? TimeOnStageInMinutes - TaskRealisationTimeLimitMinutes.Value : (int?) null;
            }
            // Empty setter lets bindings or serializers assign the property while the value stays
            // computed.
            set { }

        }

        /// <summary>
        /// Plain auto-property without notification, like the other permission flags in this class.
        /// </summary>
        public bool AllowExcludingPermissionsOnPreviousStage { get; set; }

        public bool SetInERPXLTimetable
        {
            get { return _setInERPXLTimetable; }
            set
            {
                _setInERPXLTimetable = value;
                NotifyOfPropertyChange(() => SetInERPXLTimetable);
            }
        }

        public int Position
        {
            get { return _position; }
            set
            {
                _position = value;
                NotifyOfPropertyChange(() => Position);
            }
        }

        public bool IsReturnFromStage
        {
            get { return _isReturnFromStage; }
            set
            {
                _isReturnFromStage = value;
                NotifyOfPropertyChange(() => IsReturnFromStage);
            }
        }

        /// <summary>
        /// Settable without notification, so assigning a new list does not tell bound views that
        /// DocumentApprovalUsersDefined may have changed. Adding items to the existing list raises
        /// nothing either.
        /// </summary>
        public IList<DocumentApprovalUser> DocumentApprovalUsers { get; set; }

        /// <summary>
        /// Throws if DocumentApprovalUsers has been set to null.
        /// </summary>
        public bool DocumentApprovalUsersDefined { get { return DocumentApprovalUsers.Any(); } }

        /// <summary>
        /// IsApprovalStage and ApprovalStageName are plain auto-properties; nothing in this class
        /// keeps them consistent with each other or with DocumentApprovalUsers.
        /// </summary>
        public bool IsApprovalStage { get; set; }

        public string ApprovalStageName { get; set; }

        /// <summary>
        /// Returns Name unchanged, so a stage whose name was never set yields null here.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
