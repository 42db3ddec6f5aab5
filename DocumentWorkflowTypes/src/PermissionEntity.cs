/*
 * PermissionEntity is the storage form of a permission. The Permission operator fills it, and the
 * operator below reads it back. A round trip through storage therefore yields a PermissionSummary,
 * whatever Permission subclass was converted.
 */
namespace DocumentWorkflow.Types
{
    public class PermissionEntity
    {
        public int StageId { get; set; }
        public int? DCDId { get; set; }
        public int? DCDCompanyId { get; set; }
        public int? DCPId { get; set; }
        public int TypeAccess { get; set; }
        public string ItemName { get; set; }
        public int? NextStageId { get; set; }


        /// <summary>
        /// Converts from storage. A missing DCDCompanyId becomes company 1; StageId and DCPId are
        /// dropped.
        /// </summary>
        public static implicit operator PermissionSummary(PermissionEntity pe)
        {
            // TypeAccess is cast back to SubjectType without a range check, so an unknown number
            // becomes an undefined enum value.
            return new PermissionSummary
            {
                NextStageId = pe.NextStageId,
                ItemName = pe.ItemName,
                Type = (SubjectType)pe.TypeAccess,
                ItemId = pe.DCDId,
                CompanyId = pe.DCDCompanyId.GetValueOrDefault(1),
            };
        }
    }

    public class PermissionSummary : Permission
    {
    }
}
