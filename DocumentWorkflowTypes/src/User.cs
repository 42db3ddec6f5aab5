/*
 * Holds a user's name, roles, ids, login method, company id and login token, with no behaviour.
 */
namespace DocumentWorkflow.Types
{
    public class User
    {
        public string Name { get; set; }

        public string[] Roles { get; set; }

        public int Id { get; set; }

        public int? NatSystemId { get; set; }

        public LoginMethod LoginMethod { get; set; }

        public int CompanyId { get; set; }

        public System.Guid UserLoginToken { get; set; }
    }
}
