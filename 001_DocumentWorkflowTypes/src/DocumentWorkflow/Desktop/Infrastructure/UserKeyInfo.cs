using System;

namespace DocumentWorkflow.Desktop.Infrastructure
{
    public interface  IUserKeyInfo
    {
        String UserKey { get; set; }
    }

    public class UserKeyInfo : IUserKeyInfo
    {
        public String UserKey { get; set; }
    }
}
