/*
 * An employee summary in the company structure. It adds a login and a last modification date, and
 * only the date raises change notification.
 */
using System;

namespace DocumentWorkflow.Types
{
    public class EmployeeSummary : CompanyStructureItemSummary
    {
        private DateTime? _lastModificationDate;

        public DateTime? LastModificationDate
        {
            get { return _lastModificationDate; }
            set
            {
                _lastModificationDate = value;
                NotifyOfPropertyChange(() => LastModificationDate);
            }
        }
        public string Login { get; set; }
    }
}
