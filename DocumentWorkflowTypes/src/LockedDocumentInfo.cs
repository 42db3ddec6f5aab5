/*
 * Records who holds a lock on a document, in which company, and since when.
 */
using System;

namespace DocumentWorkflow.Types
{
    public class LockedDocumentInfo
    {
        public int UserId { get; set; }
        public string UserName { get; set; }
        public string CompanyName { get; set; }
        public DateTime LockDateTime { get; set; }
    }
}
