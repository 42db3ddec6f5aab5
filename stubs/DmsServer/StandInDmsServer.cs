// Stand-in for the DMS web service, which is another program and not part of this project. It answers
// only the routes that the desktop client's sign-in calls, from the users file beside it and the ERP
// system it was started with. It grants no licence: a sign-in that carries a licence key, or that does
// not ask to go without one, is refused with login error 100.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using DocumentWorkflow.Infrastructure;
using DocumentWorkflow.Types;
using Newtonsoft.Json;

namespace DmsServer
{
    public class StandInUser : User
    {
        public string Password { get; set; }
    }

    public class StandInDmsServer
    {
        private const string SessionCookie = "DmsSession";
        private readonly HttpListener listener = new HttpListener();
        private readonly ErpSystem erpSystem;
        private readonly List<StandInUser> users;
        private readonly Dictionary<Guid, Session> sessions = new Dictionary<Guid, Session>();

        public StandInDmsServer(string prefix, ErpSystem erpSystem, string usersFile)
        {
            this.erpSystem = erpSystem;
            users = JsonConvert.DeserializeObject<List<StandInUser>>(File.ReadAllText(usersFile));
            listener.Prefixes.Add(prefix);
        }

        public void Start()
        {
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = listener.GetContext(); }
                    catch (HttpListenerException) { return; }
                    catch (ObjectDisposedException) { return; }
                    try { Handle(context); }
                    catch (Exception e)
                    {
                        Console.Error.WriteLine(e);
                        context.Response.StatusCode = 500;
                    }
                    context.Response.Close();
                }
            }) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Stop();
        }

        private void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            var response = context.Response;
            var path = request.Url.AbsolutePath.Trim('/').ToLowerInvariant();
            lock (sessions)
            {
                if (path == "account/login" && request.HttpMethod == "POST")
                {
                    Login(request, response);
                    return;
                }
                if (path == "account/checkoperatorcurrentsession" && request.HttpMethod == "POST")
                {
                    var loginInfo = ReadBody<LoginInfo>(request);
                    WriteJson(response, sessions.Values.FirstOrDefault(s => s.Operator == loginInfo.UserName));
                    return;
                }

                var session = CurrentSession(request);
                if (session == null)
                {
                    response.StatusCode = 401;
                    return;
                }
                session.LastAccess = DateTime.Now;

                if (path == "api/settings/erpsystem")
                    WriteJson(response, erpSystem);
                else if (path == "account/getuserdata")
                {
                    var user = users.First(u => u.Id == session.OperatorID);
                    WriteJson(response, new User
                    {
                        Name = user.Name, Roles = user.Roles, Id = user.Id, LoginMethod = user.LoginMethod,
                        CompanyId = user.CompanyId, UserLoginToken = session.Guid
                    });
                }
                else if (path == "account/logoff")
                    sessions.Remove(session.Guid);
                else if (path.StartsWith("account/logoffoperator/"))
                    EndSessions(s => s.Operator == Uri.UnescapeDataString(request.Url.Segments.Last()));
                else if (path.StartsWith("account/logoffoperatorbyid/"))
                    EndSessions(s => s.OperatorID.ToString() == request.Url.Segments.Last());
                else
                    response.StatusCode = 404;
            }
        }

        private void Login(HttpListenerRequest request, HttpListenerResponse response)
        {
            var loginInfo = ReadBody<LoginInfo>(request);
            if (request.Headers[LicenseConsts.UserKeyHttpHeader] != null
                || request.Headers[LicenseConsts.WithoutUserKeyHttpHeader] != "1")
            {
                response.AddHeader(LoginConsts.ErrorHeader, "100");
                return;
            }
            var user = users.FirstOrDefault(u => u.Name == loginInfo.UserName && u.Password == loginInfo.Password);
            if (user == null)
            {
                response.AddHeader(LoginConsts.ErrorHeader, "101");
                return;
            }
            var session = new Session
            {
                Operator = user.Name, OperatorID = user.Id, Guid = Guid.NewGuid(),
                LastAccess = DateTime.Now, AppType = (byte)loginInfo.FrontendType
            };
            sessions[session.Guid] = session;
            response.AppendCookie(new Cookie(SessionCookie, session.Guid.ToString("N"), "/"));
        }

        private void EndSessions(Func<Session, bool> which)
        {
            foreach (var guid in sessions.Values.Where(which).Select(s => s.Guid).ToList())
                sessions.Remove(guid);
        }

        private Session CurrentSession(HttpListenerRequest request)
        {
            var cookie = request.Cookies[SessionCookie];
            Guid guid;
            Session session;
            return cookie != null && Guid.TryParse(cookie.Value, out guid) && sessions.TryGetValue(guid, out session)
                ? session
                : null;
        }

        private static T ReadBody<T>(HttpListenerRequest request)
        {
            using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                return JsonConvert.DeserializeObject<T>(reader.ReadToEnd());
        }

        private static void WriteJson(HttpListenerResponse response, object value)
        {
            var body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(value));
            response.ContentType = "application/json";
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
        }
    }
}
