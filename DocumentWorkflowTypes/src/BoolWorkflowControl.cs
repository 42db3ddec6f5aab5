/*
 * A simple workflow control that reports the Bool type and prints as [Bool] with its quoted name.
 */
namespace DocumentWorkflow.Types
{
    public class BoolWorkflowControl : SimpleWorkflowControl
    {
        public override ControlType GetControlType()
        {
            return ControlType.Bool;
        }

        public override string ToString()
        {
            return $"[Bool] \"{Name}\"";
        }
    }
}
