/*
 * Logs the desktop client in through the HttpClientEx resolved from IoC. LoginAsync sends the
 * credentials and, only on a zero result, records which ERP system the server reports. It also
 * stores the user's id, name, login method, roles and company in WebContext. The other methods ask
 * the server for the operator's current session, or fetch ERP credentials by role and decrypt the
 * password.
 */
using System.Net.Http;
using System.Threading.Tasks;
using Caliburn.Micro;
using DocumentWorkflow.Desktop.Infrastructure;
using DocumentWorkflow.Desktop.Model;
using DocumentWorkflow.Desktop.Utils;
using DocumentWorkflow.Helpers;
using DocumentWorkflow.Infrastructure;
using DocumentWorkflow.Types;
using DocumentWorkflow.Types.Utils;

namespace DocumentWorkflow.Desktop.Helpers
{
    public static class LoginHelper
    {
        public static async Task<int> LoginAsync(LoginInfo loginInfo, bool withoutUserKey = false)
        {
            try
            {
                var restClient = IoC.Get<HttpClientEx>();
                var response = await restClient.LoginAsync("account/login", loginInfo, withoutUserKey);

                // Any nonzero code is returned as received, without touching the ERP flags or the
                // current user.
                if (response == 0)
                {
                    // At most one flag becomes true; a null or Standalone reply leaves all four
                    // false.
                    var erpSystem = await restClient.GetAsyncEx<ErpSystem?>("api/settings/ErpSystem");
                    AppBootstrapper.IsErpXlConnected = erpSystem == ErpSystem.XL;
                    AppBootstrapper.IsOptimaConnected = erpSystem == ErpSystem.Optima;
                    AppBootstrapper.IsAltumConnected = erpSystem == ErpSystem.Altum;
                    AppBootstrapper.IsCEEConnected = erpSystem == ErpSystem.CEE;

                    // Pobranie danych użytkownika: Id, nazwa i grupy użytkownika
                    var userData = await restClient.GetAsyncEx<User>("account/getuserdata");
                    // The company id comes from the login request, not from the server's user
                    // data.
                    WebContext.SetUser(new UserData
                    {
                        Id = userData.Id,
                        Name = userData.Name,
                        LoginMethod = userData.LoginMethod,
                        Roles = userData.Roles,
                        CompanyId = loginInfo.CompanyID
                    });
                }

                return response;
            }
            catch
            {
                // Any exception in these requests becomes LoginError.UnknownError; flags already
                // set before the failure stay set.
                return LoginError.UnknownError;
            }

        }

        public static async Task<Session> GetCurrentSessionAsync(LoginInfo loginInfo)
        {
            var restClient = IoC.Get<HttpClientEx>();
            return await restClient.PostAsyncEx<LoginInfo, Session>("account/checkoperatorcurrentsession", loginInfo);
        }

        private static async Task<ERPLoginData> GetERPLoginData(int companyId)
        {
            var restClient = IoC.Get<HttpClientEx>();
            // Reads the user stored by LoginAsync; its role decides between the user's own ERP
            // login data and the company's.
            var userData = WebContext.CurrentUser;
            ERPLoginData erpLoginData = null;

            if(userData.IsInRole("UseOwnXLLogin"))
                erpLoginData = await restClient.GetAsyncEx<ERPLoginData>(string.Format("Account/GetLoggedInERPLoginData/{0}", userData.Id));
            else
                erpLoginData = await restClient.GetAsyncEx<ERPLoginData>(string.Format("Account/GetERPLoginData/{0}", companyId));
            
            erpLoginData.ERPPassword = Crypto.Decrypt(erpLoginData.ERPPassword);
            return erpLoginData;
        }

        
    }
}
