/*
 * Describes a signed-in user and customizes its binary serialization. Roles are stored as one
 * semicolon-joined string and the login method as an int. The deserializing constructor reads back
 * what GetObjectData writes, and it accepts data that lacks Id and CompanyId.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Principal;
using System.Text;
using DocumentWorkflow.Types;

namespace DocumentWorkflow.Desktop.Model
{
    [Serializable]
    public class UserData : ISerializable
    {
        public string Name { get; set; }
        public string Password { get; set; }
        public LoginMethod LoginMethod { get; set; }
        public string[] Roles { get; set; }
        public int Id { get; set; }

        public int CompanyId { get; set; }
        public Guid LoginToken { get; set; }
        public UserData()
        {
        }

        public bool IsInRole(string role)
        {
            // Throws if Roles was never set; the comparison is exact and case-sensitive.
            return Roles.Contains(role);
        }

        public UserData(SerializationInfo info, StreamingContext context)
        {
            Name = (string)info.GetValue("Name", typeof(string));
            Password = (string)info.GetValue("Password", typeof(string));
            LoginMethod = (LoginMethod)info.GetValue("LoginMethod", typeof(int));
            // If the Id or CompanyId entry is missing, the exception is swallowed and the property
            // stays 0, so data written without these fields still loads.
            try
            {
                Id = (int)info.GetValue("Id", typeof(int));
                CompanyId = (int)info.GetValue("CompanyId", typeof(int));
            }
            catch (Exception)
            {
            }

            var rolesStr = (string)info.GetValue("Roles", typeof(string));
            // An empty stored string yields one empty role rather than no roles, e.g. "" becomes
            // [""].
            Roles = rolesStr.Split(';');
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Name", Name);
            info.AddValue("Password", Password);
            info.AddValue("LoginMethod", (int)LoginMethod);
            info.AddValue("Id", Id);
            info.AddValue("CompanyId", CompanyId);

            StringBuilder sbRoles = new StringBuilder();
            // Null roles are stored as an empty string; each role gets a trailing separator that
            // is trimmed afterwards, so ["a","b"] becomes "a;b".
            if (Roles != null)
                foreach (var role in Roles)
                {
                    sbRoles.Append(role + ";");
                }

            string rolesStr = sbRoles.ToString();
            info.AddValue("Roles", rolesStr.TrimEnd(';'));
        }
    }
}
