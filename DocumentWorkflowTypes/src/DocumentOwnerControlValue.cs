/*
 * Wraps an employee summary as a control value that counts as set only when the summary exists and
 * has a non-empty Name. ToString gives that Name or an empty string, and AreEquals always returns
 * true.
 */
namespace DocumentWorkflow.Types
{
    public class DocumentOwnerControlValue : WorkflowControlValue
    {
        /// <summary>
        /// Aktualna wartość kontrolki przekazana przy tworzeniu obiektu (csript, sql, etc).
        /// </summary>
        public EmployeeSummary Value { get; set; }


        public override bool HasValue()
        {
            return Value != null && !string.IsNullOrEmpty(Value.Name);
        }

        public override string ToString()
        {
            if (!HasValue())
                return "";

            return Value.Name;
        }

        public override bool AreEquals(WorkflowControlValue comparedValue)
        {
            return true;
        }
    }
}
