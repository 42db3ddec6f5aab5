/*
 * Builds a control's full init script: the generated init text comes first and the user init text
 * after, with no separator; null or empty parts are left out.
 */
using System.Linq;
using System.Text;

namespace DocumentWorkflow.Types
{
    public static class ISQLInitializableControlExtensions
    {
        public static string GetCsScriptInit(this ISQLInitializableControl control)
        {
            var content = new StringBuilder();
            if (!string.IsNullOrEmpty(control.CsScriptGeneratedInit))
                content.Append(control.CsScriptGeneratedInit);
            if (!string.IsNullOrEmpty(control.CsScriptUserInit))
                content.Append(control.CsScriptUserInit);

            return content.ToString();
        }
    }
}
