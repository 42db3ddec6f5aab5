/*
 * Permission stores a subject's type, name, id and company, plus the stage the subject may move a
 * document to. Every setter except ItemId raises a change notification. The implicit operator
 * turns a Permission into a PermissionEntity, and PermissionEntity converts back into a
 * PermissionSummary. DashboardPermission adds a dashboard id with its own notification.
 */
namespace DocumentWorkflow.Types
{
    /// <summary>
    /// Access entry for a subject, and the stage it may move a document to.
    /// </summary>
    public class Permission : NotifyObject
    {
        private SubjectType _type;
        private string _itemName;
        private int _companyId;
        private int? _nextStageId;

        /// <summary>
        /// ItemId is an auto-property, so changing it raises no notification. It is stored as
        /// DCDId.
        /// </summary>
        public int? ItemId { get; set; }
        public SubjectType Type
        {
            get { return _type; }
            set
            {
                _type = value;
                NotifyOfPropertyChange(() => Type);
            }
        }

        public string ItemName
        {
            get { return _itemName; }
            set
            {
                _itemName = value;
                NotifyOfPropertyChange(() => ItemName);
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
        public int? NextStageId
        {
            get { return _nextStageId; }
            set
            {
                _nextStageId = value;
                NotifyOfPropertyChange(() => NextStageId);
            }
        }

        /// <summary>
        /// Converts to the storage form. DCPId is always null.
        /// </summary>
        public static implicit operator PermissionEntity(Permission p)
        {
            // StageId is not set here, so it stays 0. TypeAccess holds the numeric value of the
            // SubjectType.
            return new PermissionEntity
            {
                TypeAccess = (int)p.Type,
                DCDId = p.ItemId,
                DCDCompanyId = p.CompanyId,
                ItemName = p.ItemName,
                DCPId = null,
                NextStageId = p.NextStageId,
            };
        }
    }

    /// <summary>
    /// Permission that also carries the id of a dashboard.
    /// </summary>
    public class DashboardPermission : Permission
    {
        private int dashboardId;
        /// <summary>
        /// PermissionEntity has no dashboard field, so converting a DashboardPermission drops this
        /// id.
        /// </summary>
        public int DashboardId
        {
            get { return dashboardId; }
            set
            {
                dashboardId = value;
                NotifyOfPropertyChange(() => DashboardId);
            }
        }
    }
}
