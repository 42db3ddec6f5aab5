/*
 * Holds the user key that LicenseHandler adds to requests; registered as a container singleton.
 */
using System;

namespace DocumentWorkflow.Desktop.Infrastructure
{
    public class UserKeyInfo : IUserKeyInfo
    {
        public String UserKey { get; set; }
    }
}
