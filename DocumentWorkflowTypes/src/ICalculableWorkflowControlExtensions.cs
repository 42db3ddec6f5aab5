/*
 * Builds a control's full change script by appending its generated script and then its user
 * script, skipping either one when null or empty; if both are empty the result is an empty string.
 */
using System.Linq;
using System.Text;

namespace DocumentWorkflow.Types
{
    public static class ICalculableWorkflowControlExtensions
    {
        public static string GetCsScriptChange(this ICalculableWorkflowControl control)
        {
            var content = new StringBuilder();
            if (!string.IsNullOrEmpty(control.CsScriptGeneratedChange))
                content.Append(control.CsScriptGeneratedChange);
            if (!string.IsNullOrEmpty(control.CsScriptUserChange))
                content.Append(control.CsScriptUserChange);

            return content.ToString();
        }
    }
}
