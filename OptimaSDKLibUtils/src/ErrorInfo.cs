/*
 * Flattens an exception and its chain of inner exceptions into one string, appending each message
 * from outermost to innermost with no separator between them.
 */
using System;
using System.Linq;
using System.Text;

namespace OptimaSDKLib.Utils
{
    public class ErrorInfo
    {
        public static string Message(Exception e)
        {
            StringBuilder info = new StringBuilder();
            // A null exception yields an empty string rather than throwing.
            if (e != null)
            {
                info.Append(e.Message);
                for (Exception inner = e.InnerException; inner != null; inner = inner.InnerException)
                {
                    info.Append(inner.Message);
                }
            }
            return info.ToString();
        }
    }
}
