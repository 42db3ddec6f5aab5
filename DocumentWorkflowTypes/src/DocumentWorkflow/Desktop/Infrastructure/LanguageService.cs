/*
 * Switches the current thread's formatting culture and UI culture to a named culture and reports
 * the current one; an unknown name makes the CultureInfo constructor throw.
 */
using System.Globalization;
using System.Threading;

namespace DocumentWorkflow.Desktop.Infrastructure
{
    public class LanguageService
    {
        public static void ChangeCulture(string cultureName, bool brokerMode = false)
        {
            var customCulture = new CultureInfo(cultureName);
            Thread.CurrentThread.CurrentCulture = customCulture;
            Thread.CurrentThread.CurrentUICulture = customCulture;
        }

        public static string CurrentCulture => Thread.CurrentThread.CurrentCulture.Name;
    }
}
