// The library's example: what the desktop application does to sign in, and no more.
// Usage: DmsSignIn.exe user password [licence-key]
using System;
using System.Threading.Tasks;
using Caliburn.Micro;
using DocumentWorkflow.Desktop;
using DocumentWorkflow.Desktop.Helpers;
using DocumentWorkflow.Desktop.Infrastructure;
using DocumentWorkflow.Desktop.Utils;
using DocumentWorkflow.Helpers;
using DocumentWorkflow.Types;
using DocumentWorkflow.Utils;

namespace DmsSignIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            // Blocks on the async run so that Main can return its exit code: 0 after sign-in and
            // sign-off, 1 when login fails.
            return RunAsync(args).GetAwaiter().GetResult();
        }

        private static async Task<int> RunAsync(string[] args)
        {
            DmsConfigurationManager.AppAssemblyName = "DmsSignIn";
            // Built only to set up the container that IoC.Get draws from below; the instance
            // itself is not kept.
            new AppBootstrapper();

            // With fewer than two arguments, args[1] throws IndexOutOfRangeException. The company
            // is always 1.
            var loginInfo = new LoginInfo { UserName = args[0], Password = args[1], CompanyID = 1 };
            var withLicense = args.Length > 2;
            // The key must be on the shared IUserKeyInfo before LoginAsync runs. When no key is
            // given, the second argument asks to sign in without a licence.
            if (withLicense)
                IoC.Get<IUserKeyInfo>().UserKey = args[2];

            var code = await LoginHelper.LoginAsync(loginInfo, !withLicense);
            if (code != 0)
            {
                // A nonzero code is printed together with the message that LoginError.GetMessage
                // picks from these texts.
                Console.WriteLine("{0}: {1}", code, LoginError.GetMessage(code,
                    "Invalid user name or password.", "Unknown licence error.", "Unknown error.",
                    "The program is newer than its licence.", "No licence.", "Licence expired.",
                    "Licence error {0}.", "Account disabled."));
                return 1;
            }

            Console.WriteLine("0: signed in");
            var user = WebContext.CurrentUser;
            Console.WriteLine("User: {0} (id {1}, company {2}), roles: {3}", user.Name, user.Id, user.CompanyId,
                string.Join(", ", user.Roles));
            Console.WriteLine("ERP: XL {0}, Optima {1}, Altum {2}, CEE {3}", AppBootstrapper.IsErpXlConnected,
                AppBootstrapper.IsOptimaConnected, AppBootstrapper.IsAltumConnected, AppBootstrapper.IsCEEConnected);
            var session = await LoginHelper.GetCurrentSessionAsync(loginInfo);
            Console.WriteLine("Session: {0} (operator {1}), last access {2}", session.Guid, session.Operator,
                session.LastAccess);

            await IoC.Get<HttpClientEx>().LogOffAsync();
            // Looks up the operator's session again after log-off, so True means none is left.
            Console.WriteLine("Signed off: {0}", await LoginHelper.GetCurrentSessionAsync(loginInfo) == null);
            return 0;
        }
    }
}
