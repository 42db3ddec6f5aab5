/*
 * Abstract base for items of the company structure, with an id, a name, a company, a parent and
 * positions. An Id of zero marks an empty item, and an empty item cannot be removed.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DocumentWorkflow.Types
{
    /// <summary>
    /// Lets a data-contract serializer handle these two subclasses wherever this base type is
    /// declared.
    /// </summary>
    [KnownType(typeof(EmployeeSummary))]
    [KnownType(typeof(DepartmentTreeSummary))]
    public abstract class CompanyStructureItemSummary : NotifyObject, IEntity, IAdvancedListViewElement
    {
        private int _id;
        public int Id
        {
            get { return _id; }
            set
            {
                // IsEmpty and CanRemove are computed from Id, so their notifications must follow
                // every Id change or bound views show stale states. ParentId is notified here as
                // well.
                _id = value;
                NotifyOfPropertyChange(() => Id);
                NotifyOfPropertyChange(() => IsEmpty);
                NotifyOfPropertyChange(() => CanRemove);
                NotifyOfPropertyChange(() => ParentId);
            }
        }

        private int _dcd_id;
        /// <summary>
        /// Unlike the Id setter, the DCDId, CompanyId and ParentId setters raise no notification.
        /// </summary>
        public int DCDId
        {
            get { return _dcd_id; }
            set
            {
                _dcd_id = value;
            }
        }
        
        public string Name { get; set; }

        public bool IsEmpty
        {
            get
            {
                return this.Id == 0;
            }
        }

        public bool CanRemove
        {
            get
            {
                return !IsEmpty;
            }
        }

        private int companyId;
        public int CompanyId
        {
            get { return companyId; }
            set { companyId = value; }
        }

        private bool isHighlighted;
        public bool IsHighlighted
        {
            get { return isHighlighted; }
            set { isHighlighted = value; NotifyOfPropertyChange(() => IsHighlighted); }
        }

        private int parentId;
        public int ParentId
        {
            get { return parentId; }
            set { parentId = value; }
        }


        public IEnumerable<Position> EmployeePositions { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
