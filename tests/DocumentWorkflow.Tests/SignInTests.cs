using System.Net;
using System.Text;
using System.Threading.Tasks;
using Caliburn.Micro;
using DocumentWorkflow.Desktop;
using DocumentWorkflow.Desktop.Helpers;
using DocumentWorkflow.Desktop.Infrastructure;
using DocumentWorkflow.Desktop.Utils;
using DocumentWorkflow.Helpers;
using DocumentWorkflow.Types;
using Newtonsoft.Json;
using Xunit;

namespace DocumentWorkflow.Tests
{
    public class SignInTests
    {
        public SignInTests()
        {
            TestEnvironment.Init();
            TestEnvironment.StartServer();
            new AppBootstrapper();
        }

        private static LoginInfo Jan(string password = "secret")
        {
            return new LoginInfo { UserName = "jan", Password = password, CompanyID = 5 };
        }

        [Fact]
        public async Task SignInFillsUserAndErpFlagsThenLogOffEndsSession()
        {
            var loginInfo = Jan();
            Assert.Equal(0, await LoginHelper.LoginAsync(loginInfo, true));

            Assert.Equal("jan", WebContext.CurrentUser.Name);
            // The id and company are expected from the server's user record for this name, which
            // account/getuserdata returns after sign-in.
            Assert.Equal(7, WebContext.CurrentUser.Id);
            Assert.Equal(5, WebContext.CurrentUser.CompanyId);
            Assert.True(WebContext.CurrentUser.IsInRole("UseOwnXLLogin"));
            Assert.Equal(LoginMethod.Native, WebContext.CurrentUser.LoginMethod);
            // The ERP flags follow the system that the server reports at api/settings/erpsystem,
            // and only one flag is expected to be set.
            Assert.True(AppBootstrapper.IsOptimaConnected);
            Assert.False(AppBootstrapper.IsErpXlConnected || AppBootstrapper.IsAltumConnected || AppBootstrapper.IsCEEConnected);

            var session = await LoginHelper.GetCurrentSessionAsync(loginInfo);
            Assert.Equal("jan", session.Operator);
            Assert.Equal(7, session.OperatorID);

            await IoC.Get<HttpClientEx>().LogOffAsync();
            // Log-off removes the session on the server, so checkoperatorcurrentsession finds none
            // for this name, writes JSON null, and the client gives null.
            Assert.Null(await LoginHelper.GetCurrentSessionAsync(loginInfo));
        }

        [Fact]
        public async Task LicensedSignInIsRefusedAndWrongPasswordIsInvalidLogin()
        {
            var userKeyInfo = IoC.Get<IUserKeyInfo>();
            // IUserKeyInfo comes from the shared container, so the finally block clears the key;
            // otherwise later tests would sign in with it.
            userKeyInfo.UserKey = "11111111-2222-3333-4444-555555555555";
            try
            {
                Assert.Equal(LoginError.UnknownLicenseError, await LoginHelper.LoginAsync(Jan()));
            }
            finally
            {
                userKeyInfo.UserKey = null;
            }
            // With no key and without true, the request does not ask to go without a licence, so
            // the server still answers error 100.
            Assert.Equal(LoginError.UnknownLicenseError, await LoginHelper.LoginAsync(Jan()));
            // A name and password pair that is not in users.json makes the server answer 101,
            // which is expected to map to InvalidLoginOrPassword.
            Assert.Equal(LoginError.InvalidLoginOrPassword, await LoginHelper.LoginAsync(Jan("wrong"), true));
        }

        /// <summary>
        /// Answer serves one reply: a fresh listener on a free loopback port answers the first
        /// request with the given JSON, so each call tests one deserialisation by HttpClientEx.
        /// </summary>
        private static async Task<object> Answer(string json)
        {
            var uri = "http://127.0.0.1:" + TestEnvironment.FreePort() + "/";
            var listener = new HttpListener();
            listener.Prefixes.Add(uri);
            listener.Start();
            try
            {
                var reply = listener.GetContextAsync().ContinueWith(t =>
                {
                    var body = Encoding.UTF8.GetBytes(json);
                    t.Result.Response.OutputStream.Write(body, 0, body.Length);
                    t.Result.Response.Close();
                });
                var result = await new HttpClientEx(uri).GetAsyncEx<object>("api/value");
                // Awaiting the reply task after the client returns brings up any failure on the
                // listener side, and the finally block stops the listener even when the client
                // throws.
                await reply;
                return result;
            }
            finally
            {
                listener.Stop();
            }
        }

        [Fact]
        public async Task ResponseTypeNamesResolveOnlyToTheLibrarysTypes()
        {
            // A $type naming a type from DocumentWorkflow.Types, alone or as the element type of a
            // generic List, is expected to deserialise into that type, while a framework type
            // outside it, such as StringBuilder, is expected to throw JsonSerializationException.
            var dimension = Assert.IsType<IdWithName>(await Answer("{\"$type\":\"DocumentWorkflow.Types.IdWithName, DocumentWorkflow.Types\",\"Id\":3,\"Name\":\"Dział\"}"));
            Assert.Equal("Dział", dimension.Name);
            var list = Assert.IsType<System.Collections.Generic.List<IdWithName>>(await Answer(
                "{\"$type\":\"System.Collections.Generic.List`1[[DocumentWorkflow.Types.IdWithName, DocumentWorkflow.Types]], mscorlib\",\"$values\":[{\"Id\":1}]}"));
            Assert.Equal(1, list[0].Id);
            await Assert.ThrowsAsync<JsonSerializationException>(() => Answer("{\"$type\":\"System.Text.StringBuilder, mscorlib\"}"));
        }

        [Fact]
        public async Task UnreachableServerGivesUnknownError()
        {
            // No server answers on port 1 of loopback, so the connection fails, and the client is
            // expected to report this as UnknownError rather than throw.
            var client = new HttpClientEx("http://127.0.0.1:1/");
            Assert.Equal(LoginError.UnknownError, await client.LoginAsync("account/login", Jan(), true));
        }

        [Fact]
        public async Task LogOffOperatorEndsThatOperatorsSessions()
        {
            var client = IoC.Get<HttpClientEx>();
            var anna = new LoginInfo { UserName = "anna", Password = "pass2" };

            Assert.Equal(0, await LoginHelper.LoginAsync(Jan(), true));
            Assert.Equal(0, await client.LoginAsync("account/login", anna, true));
            // Sessions are ended by operator name here and by numeric id 8 below, which the test
            // expects to be the second user's id; ending one operator's sessions leaves the other
            // operator's session in place.
            await client.LogOffOperatorAsync("jan");
            Assert.Null(await LoginHelper.GetCurrentSessionAsync(Jan()));
            Assert.NotNull(await LoginHelper.GetCurrentSessionAsync(anna));

            await client.LogOffOperatorByIdAsync(8);
            Assert.Null(await LoginHelper.GetCurrentSessionAsync(anna));
        }
    }
}
