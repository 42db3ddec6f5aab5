/*
 * Holds an operator's session data: name and ID, a GUID, the last access time and an application
 * type byte.
 */
using System;

namespace DocumentWorkflow.Types
{
    public class Session
    {
        public string Operator { get; set; }
        public int OperatorID { get; set; }
        public Guid Guid { get; set; }
        public DateTime LastAccess { get; set; }
        public byte AppType { get; set; }
    }
}
