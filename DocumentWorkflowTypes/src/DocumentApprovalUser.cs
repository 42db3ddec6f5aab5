/*
 * Holds one approver's entry for a document stage and renders it as text. The bracket marker shows
 * ✔ for approved, ✘ for rejected and a space while Approved is null. The multi-company variants
 * add the company name in parentheses, and the short variants drop the date.
 */
using System;

namespace DocumentWorkflow.Types
{
    public class DocumentApprovalUser
    {
        public string UserName { get; set; }
        public string ReplacementUserName { get; set; }
        public string ReplacementUserCompanyName { get; set; }
        public string CompanyName { get; set; }
        /// <summary>
        /// True for null, empty or whitespace-only names.
        /// </summary>
        public bool ReplacementUserIsNull { get { return String.IsNullOrWhiteSpace(ReplacementUserName); } }
        public DateTime? ApprovalDate { get; set; }
        public bool? Approved { get; set; }
        public string Message { get; set; }
        public int StagePosition { get; set; }

        public string ApprovalDateStr
        {
            // Empty when there is no date. In this custom format ':' is the culture's time
            // separator.
            get { return ApprovalDate.HasValue ? ApprovalDate.Value.ToString("yyyy-MM-dd HH:mm") : ""; }
        }

        /// <summary>
        /// With no date the text ends in a trailing space. Example: Approved=false gives "[ ✘ ] "
        /// followed by the user name.
        /// </summary>
        public string SingleCompanyFormatedText => $"[ {(Approved.HasValue ? (Approved.Value ? "✔" : "✘") : " ")} ] {UserName} {(ApprovalDate.HasValue ? ApprovalDate.Value.ToString("yyyy-MM-dd HH:mm") : "")}";
        public string MultiCompanyFormatedText => $"[ {(Approved.HasValue ? (Approved.Value ? "✔" : "✘") : " ")} ] {UserName} ({CompanyName}) {(ApprovalDate.HasValue ? ApprovalDate.Value.ToString("yyyy-MM-dd HH:mm") : "")}";

        public string ShortSingleCompanyFormatedText => $"[ {(Approved.HasValue ? (Approved.Value ? "✔" : "✘") : " ")} ] {UserName}";
        public string ShortMultiCompanyFormatedText => $"[ {(Approved.HasValue ? (Approved.Value ? "✔" : "✘") : " ")} ] {UserName} ({CompanyName})";
    }
}
