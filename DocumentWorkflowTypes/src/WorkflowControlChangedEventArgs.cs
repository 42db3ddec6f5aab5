/*
 * Event data with an optional changed row and column for a workflow control.
 */
using System;

namespace DocumentWorkflow.Types
{
    public class WorkflowControlChangedEventArgs : EventArgs
    {
        public int? ChangedRow { get; set; }
        public int? ChangedColumn { get; set; }

        public bool IsEmpty
        {
            get
            {
                // Empty unless both row and column are set, so row 2 with no column still counts
                // as empty.
                return !ChangedRow.HasValue || !ChangedColumn.HasValue;
            }
        }

        public static WorkflowControlChangedEventArgs Empty
        {
            get
            {
                // Returns a new instance on each call, with both values null.
                return new WorkflowControlChangedEventArgs();
            }
        }
    }
}
