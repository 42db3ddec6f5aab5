/*
 * Pairs a workflow control, a stage and a restriction column with one boolean flag that notifies
 * when it changes.
 */
namespace DocumentWorkflow.Types
{
    public class ColumnStageEditRestrictions : NotifyObject
    {
        public string StageName
        {
            get
            {
                // Reads straight through Stage, so Stage must be set before StageName or ToString
                // is used.
                return Stage.Name;
            }
        }
        public WorkflowControl Control { get; set; }
        public Stage Stage { get; set; }
        public RestrictionsColumn RColumn { get; set; }
        private bool _value;
        public bool Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
                NotifyOfPropertyChange(() => Value);
            }
        }

        public override string ToString()
        {
            // The column text comes from RestrictionsColumn.ToString, giving text such as
            // "Approval - Amount: True".
            return string.Format("{0} - {1}: {2}", StageName, RColumn, Value);
        }
    }
}
