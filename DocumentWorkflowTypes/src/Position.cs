/*
 * Position holds a company-structure position: its name, shortcut, department flag and related
 * employees. Every setter except Id raises a change notification. An Id of 0 also serves as the
 * empty marker, and both IsEmpty and CanRemove are derived from it. Neither raises a notification
 * of its own, and neither does Id, so bindings to these flags are not told when Id changes.
 */
using System.Collections.ObjectModel;

namespace DocumentWorkflow.Types
{
    /// <summary>
    /// Organisational position. An Id of 0 marks the empty placeholder entry, which cannot be
    /// removed.
    /// </summary>
    public class Position : NotifyObject, ICompanyStructurePosition, IEntity, IAdvancedListViewElement
    {
        private string _name;
        private string shortcut;
        private bool _positionRelatedWithDepartment;

        public int Id { get; set; }
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                NotifyOfPropertyChange(() => Name);
            }
        }

        public string Shortcut
        {
            get { return shortcut; }
            set
            {
                shortcut = value;
                NotifyOfPropertyChange(() => Shortcut);
            }
        }

        public bool PositionRelatedWithDepartment
        {
            get { return _positionRelatedWithDepartment; }
            set
            {
                _positionRelatedWithDepartment = value;
                NotifyOfPropertyChange(() => PositionRelatedWithDepartment);
            }
        }

        /// <summary>
        /// The collection starts empty rather than null, but the setter accepts any value,
        /// including null.
        /// </summary>
        private ObservableCollection<EmployeeSummary> _relatedEmployees = new ObservableCollection<EmployeeSummary>();
        public ObservableCollection<EmployeeSummary> RelatedEmployees
        {
            get { return _relatedEmployees; }
            set
            {
                _relatedEmployees = value;
                NotifyOfPropertyChange(() => RelatedEmployees);
            }
        }

        /// <summary>
        /// Returns Name unchanged, so an unnamed position yields null.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
        public bool IsEmpty
        {
            get { return Id == 0; }
        }
        public bool CanRemove
        {
            get { return !IsEmpty; }
        }
    }
}
