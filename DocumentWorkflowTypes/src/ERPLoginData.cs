/*
 * Carries login credentials and connection settings for an ERP system and its database, along with
 * the ERP company to use. It has no behavior of its own.
 */
namespace DocumentWorkflow.Types
{
    public class ERPLoginData
    {
        public string ERPLogin { get; set; }
        public string Login { get; set; }
        public string ERPPassword { get; set; }
        public string ERPDatabase { get; set; }
        public string ERPLicenceKeyServer { get; set; }
        public int CdnApiVersion { get; set; }
        public byte ERPSystem { get; set; }
        public string ERPCompanyName { get; set; }
        public bool IsDomainAccount { get; set; }
        public string ERPDatabaseServer { get; set; } // info o serwerze bazy danych
        public string ERPDatabaseUser { get; set; }
        public string ERPDatabasePassword { get; set; }
        /// <summary>
        /// Nullable, so an unset company stays distinguishable from id 0.
        /// </summary>
        public int? ERPCompanyId { get; set; }
    }
}
