/*
 * Wraps an HttpClient for the workflow REST server. Every request passes through a LicenseHandler
 * and one static cookie-keeping handler. JSON bodies use Newtonsoft settings that embed type
 * names, preserve references and restrict which types a response may name. Typed helpers call
 * EnsureSuccessStatusCode and deserialize the body, while the Raw helpers return the response
 * untouched. Some paths serialize to strings and swap an assembly-name fragment inside embedded
 * type names, in both directions; others hand the object straight to the formatter. LoginAsync
 * reports its outcome as an integer LoginError code, with 0 meaning success, and depends on the
 * shared cookie container.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using DocumentWorkflow.Desktop.Helpers;
using DocumentWorkflow.Helpers;
using DocumentWorkflow.Types;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;




namespace DocumentWorkflow.Desktop.Utils
{
    public class HttpClientEx
    {
        /// <summary>
        /// Shared by all instances, so the session cookie set at login is sent by every client
        /// created afterwards, including after Reinitialize.
        /// </summary>
        private static HttpClientHandler handler = new HttpClientHandler
        {
            CookieContainer = GetCookieContainer(),
            UseCookies = true,
            UseDefaultCredentials = false
        };

        private HttpClient _httpClient;
        /// <summary>
        /// Its serializer settings are set in the constructor and reused for every request and
        /// response, including the string-based paths.
        /// </summary>
        private readonly JsonMediaTypeFormatter formatter = new JsonMediaTypeFormatter();
        

        private static CookieContainer GetCookieContainer() => new CookieContainer();

        public string ServerUri { get; private set; }

        public static HttpClientEx GetInstance(string serverUri)
        {
            return new HttpClientEx(serverUri);
        }

        public HttpClientEx(string serverUri)
        {
            ServerUri = serverUri;
            // The LicenseHandler runs before the shared handler, so every request gets the license
            // header before it reaches the cookie-handling handler.
            _httpClient = HttpClientFactory.Create(handler, new LicenseHandler());
            _httpClient.BaseAddress = new Uri(serverUri);
            _httpClient.DefaultRequestHeaders.Accept.Add(
                    new MediaTypeWithQualityHeaderValue("application/json"));
            // A request that runs longer than ten minutes is cancelled with a
            // TaskCanceledException.
            _httpClient.Timeout = TimeSpan.FromMinutes(10);
            // Auto writes $type only where the declared type differs from the actual one; on read,
            // the binder limits which types such entries may name.
            formatter.SerializerSettings.TypeNameHandling = TypeNameHandling.Auto;
            formatter.SerializerSettings.SerializationBinder = new LibraryTypesBinder();
            // Every object and array gets $id/$ref markers, so shared and circular references
            // survive a round trip.
            formatter.SerializerSettings.PreserveReferencesHandling = PreserveReferencesHandling.All;
        }

        /// <summary>
        /// Repeats the constructor's setup against a new address; requests already in flight keep
        /// using the replaced client, and cookies carry over through the static handler.
        /// </summary>
        public void Reinitialize(string serverUri)
        {
            ServerUri = serverUri;
            _httpClient = HttpClientFactory.Create(handler, new LicenseHandler());
            _httpClient.BaseAddress = new Uri(serverUri);
            _httpClient.DefaultRequestHeaders.Accept.Add(
                    new MediaTypeWithQualityHeaderValue("application/json"));
            _httpClient.Timeout = TimeSpan.FromMinutes(10);
            formatter.SerializerSettings.TypeNameHandling = TypeNameHandling.Auto;
            formatter.SerializerSettings.SerializationBinder = new LibraryTypesBinder();
            formatter.SerializerSettings.PreserveReferencesHandling = PreserveReferencesHandling.All;
        }

        public async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request)
        {
            return await _httpClient.SendAsync(request);
        }

        public async Task<byte[]> GetByteArrayAsync(string uri)
        {
            return await _httpClient.GetByteArrayAsync(uri);
        }

        public async Task GetAsyncEx(string uri)
        {
            var response = await _httpClient.GetAsync(uri);
            // Throws HttpRequestException for any non-2xx status; the body is discarded.
            response.EnsureSuccessStatusCode();
        }

        public async Task<HttpResponseMessage> GetRawAsyncEx(string uri)
        {
            return await _httpClient.GetAsync(uri);
        }

        public async Task<HttpResponseMessage> GetRawAsyncEx(string uri, CancellationToken cancellationToken)
        {
            return await _httpClient.GetAsync(uri, cancellationToken);
        }

        public async Task<TResult> GetAsyncEx<TResult>(string uri)
        {
            var response = await _httpClient.GetAsync(uri);
            response.EnsureSuccessStatusCode();
            var result = await response.Content.ReadAsStringAsync();
            // Embedded type names are rewritten to the local assembly before binding, e.g. "X,
            // DocumentWorkflow.Types" becomes "X, Dms.Utils.Desktop".
            return JsonConvert.DeserializeObject<TResult>(PrepareJsonToDeserialize(result), formatter.SerializerSettings);
        }

        public async Task<TResult> GetAsyncEx<TResult>(string uri, CancellationToken cancellationToken)
        {
            var response = await _httpClient.GetAsync(uri, cancellationToken);
            response.EnsureSuccessStatusCode();
            // Unlike the overload without a token, this one passes the body straight to the
            // formatter and does not rewrite type names.
            return await response.Content.ReadAsAsync<TResult>(new List<MediaTypeFormatter>
            {
                formatter
            });
        }

        /// <summary>
        /// A plain text replacement over the whole JSON, so it also changes matching text inside
        /// string values.
        /// </summary>
        private string PrepareJsonToDeserialize(string input)
        {
            if (input.Contains(", DocumentWorkflow.Types"))
                return input.Replace(", DocumentWorkflow.Types", ", Dms.Utils.Desktop");
            return input;
        }

        /// <summary>
        /// The inverse of PrepareJsonToDeserialize, applied to outgoing bodies.
        /// </summary>
        private string PrepareJsonToSerialize(string json)
        {
            if (json.Contains(", Dms.Utils.Desktop"))
                return json.Replace(", Dms.Utils.Desktop", ", DocumentWorkflow.Types");
            return json;
        }
            

        public async Task<HttpResponseMessage> PostRawAsyncEx<T>(string uri, CancellationToken cancellationToken, T value)
        {
            // Posts through the formatter with no status check and no type-name rewriting.
            return await _httpClient.PostAsync(uri, value, formatter, cancellationToken);
        }

        public async Task<HttpResponseMessage> PostRawAsyncEx<T>(string uri, T value)
        {
            return await _httpClient.PostAsync(uri, value, formatter);
        }

        public async Task<TResult> PostAsyncEx<T, TResult>(string uri, T value)
        {
            string json = JsonConvert.SerializeObject(value, formatter.SerializerSettings);
            var preparedJson = PrepareJsonToSerialize(json);
            HttpRequestMessage requestMessage = new HttpRequestMessage()
            {
                Content =  new StringContent(preparedJson, Encoding.UTF8, "application/json"),
                RequestUri = new Uri(_httpClient.BaseAddress + uri),
                Method = HttpMethod.Post,
            };
            var response = await _httpClient.SendAsync(requestMessage);
            
            response.EnsureSuccessStatusCode();
            
            var result = await response.Content.ReadAsStringAsync();
            return JsonConvert.DeserializeObject<TResult>(PrepareJsonToDeserialize(result), formatter.SerializerSettings);
            
        }

        public async Task PostAsyncEx<T>(string uri, T value)
        {
            var response = await _httpClient.PostAsync(uri, value, formatter);
            response.EnsureSuccessStatusCode();
        }

        public async Task PutAsyncEx<T>(string uri, T value)
        {
            var response = await _httpClient.PutAsync(uri, value, formatter);
            response.EnsureSuccessStatusCode();
        }

        public async Task<TResult> PutAsyncEx<T, TResult>(string uri, T value)
        {
            string json = JsonConvert.SerializeObject(value, formatter.SerializerSettings);
            var preparedJson = PrepareJsonToSerialize(json);
            StringContent stringContent = new StringContent(preparedJson, Encoding.UTF8, "application/json");
            var response = await _httpClient.PutAsync(uri, stringContent);
            response.EnsureSuccessStatusCode();

            // Unlike PostAsyncEx, this deserializes the response without the type-name rewrite.
            return JsonConvert.DeserializeObject<TResult>(await response.Content.ReadAsStringAsync(), formatter.SerializerSettings);

        }

        public async Task DeleteAsyncEx(string uri)
        {
            var response = await _httpClient.DeleteAsync(uri);
            response.EnsureSuccessStatusCode();
        }

        public async Task<TResult> DeleteAsyncEx<TResult>(string uri)
        {
            var response = await _httpClient.DeleteAsync(uri);
            response.EnsureSuccessStatusCode();

            return await response.Content.ReadAsAsync<TResult>(new List<MediaTypeFormatter>
            {
                formatter
            });
        }

        /// <summary>
        /// Returns 0 on success or a LoginError code and never throws: any exception, including one
        /// from a non-2xx status, becomes UnknownError.
        /// </summary>
        public async Task<int> LoginAsync(string uri, LoginInfo loginInfo,
            bool withoutUserKey = false)
        {
            int errorCode = 0;

            try
            {

                // A null content type lets ObjectContent take the formatter's default media type.
                MediaTypeHeaderValue contentType = null;
                // The relative URI resolves against BaseAddress.
                var requestMessage = new HttpRequestMessage()
                {
                    RequestUri = new Uri(uri, UriKind.Relative),
                    Method = HttpMethod.Post,
                    Content = new ObjectContent<LoginInfo>(loginInfo, formatter, contentType),

                };
                if (withoutUserKey)
                {
                    requestMessage.Headers.Add("without-license-guid", "1"); //login without License
                }

                var result = await _httpClient.SendAsync(requestMessage);

                result.EnsureSuccessStatusCode();

                // The server can report a failed login in the login-error header even with a
                // success status; a value that is not a number maps to UnknownError.
                if (result.Headers.Contains("login-error"))
                {
                    if (!int.TryParse(result.Headers.GetValues("login-error").FirstOrDefault(), out errorCode))
                    {
                        errorCode = LoginError.UnknownError;
                    }
                }
                else
                {
                    // When the error header is absent, the login counts as successful only if
                    // GetCookie finds a cookie in the shared container.
                    var cookie = handler.CookieContainer.GetCookie();
                    if (cookie == null)
                    {
                        errorCode = LoginError.UnknownError;
                    }
                }


            }
            catch
            {
                errorCode = LoginError.UnknownError;
            }

            return errorCode;
        }

        public async Task LogOffAsync()
        {
            // Uses the status-checking GetAsyncEx, so a failed log-off throws.
            await GetAsyncEx("Account/LogOff?frontendType=Desktop");
        }

        public async Task LogOffOperatorAsync(string operatorName)
        {
            await GetAsyncEx(string.Format("Account/LogOffOperator/{0}", operatorName));
        }

        public async Task LogOffOperatorByIdAsync(int id)
        {
            await GetAsyncEx(string.Format("Account/LogOffOperatorById/{0}", id));
        }

        public async Task<string> GetStringAsync(string uri)
        {
            return await _httpClient.GetStringAsync(uri);
        }

        /// <summary>
        /// Resolves type names embedded in the server's JSON only to this library's types, to
        /// strings and framework value types, and to arrays and collections of those.
        /// </summary>
        private class LibraryTypesBinder : DefaultSerializationBinder
        {
            /// <summary>
            /// The base binder resolves the name first, so a type that cannot be loaded fails
            /// there; a type that loads but is not allowed is rejected here.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                var type = base.BindToType(assemblyName, typeName);
                if (!IsAllowed(type))
                    throw new JsonSerializationException(string.Format("Type {0} is not allowed in a server response.", type));
                return type;
            }

            private static bool IsAllowed(Type type)
            {
                // An array is judged by its element type, e.g. string[][] recurses twice down to
                // string.
                if (type.IsArray)
                    return IsAllowed(type.GetElementType());
                // Allowed are types from this assembly, string, value types from the core library
                // such as int, DateTime or their nullable forms, and generic types under
                // System.Collections.
                var known = type.Assembly == typeof(HttpClientEx).Assembly || type == typeof(string)
                    || type.IsValueType && type.Assembly == typeof(object).Assembly
                    || type.IsGenericType && type.Namespace.StartsWith("System.Collections");
                // Generic arguments must pass as well, so List<int> is accepted but List<object>
                // is not; non-generic types have no arguments and pass this check trivially.
                return known && type.GetGenericArguments().All(IsAllowed);
            }
        }
    }
}
