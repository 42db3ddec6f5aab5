/*
 * Holds a workflow's summary data for a list view, calling NotifyOfPropertyChange whenever a
 * field-backed property is set, while the plain auto-properties change without any notification.
 */
using System;

namespace DocumentWorkflow.Types {
    public class WorkflowSummary : NotifyObject, IAdvancedListViewElement {
        private int _id;
        private int _type;
        private string _name;
        private string _prefix;
        private DateTime? _created;

        /// <summary>
        /// IsEmpty and CanRemove are computed from Id and have no setters of their own, so their
        /// change notifications are raised from this setter.
        /// </summary>
        public int Id { get { return _id; } set { _id = value; NotifyOfPropertyChange(() => Id); NotifyOfPropertyChange(() => IsEmpty); NotifyOfPropertyChange(() => CanRemove); } }
        public int Type { get { return _type; } set { _type = value; NotifyOfPropertyChange(() => Type); } }
        public string Name { get { return _name; } set { _name = value; NotifyOfPropertyChange(() => Name); } }
        public string Prefix { get { return _prefix; } set { _prefix = value; NotifyOfPropertyChange(() => Prefix); } }
        public DateTime? Created { get { return _created; } set { _created = value; NotifyOfPropertyChange(() => Created); } }
        public bool CanCreateDocument { get; set; }
        public bool IsRepository { get; set; }
        public bool CanHidePredefinedColumns { get; set; }
        /// <summary>
        /// A negative Id marks the empty entry: Id -1 gives IsEmpty true and CanRemove false, while
        /// Id 0 counts as a real workflow.
        /// </summary>
        public bool IsEmpty { get { return Id < 0; } }
        public bool CanRemove { get { return !IsEmpty; } }
        public bool NotificationsEnabled { get; set; }
        public int IconId { get; set; }

        /// <summary>
        /// Returns Name as is, which is null until Name has been set.
        /// </summary>
        public override string ToString() {
            return Name;
        }
    }
}
