/*
 * Adds the current user key as a license-guid header to each outgoing request when a key is set,
 * then passes the request on down the handler chain. The key is read from the container on every
 * call, so a key set after login applies to all later requests.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Caliburn.Micro;
using DocumentWorkflow.Desktop.Infrastructure;

namespace DocumentWorkflow.Desktop.Utils
{
    public class LicenseHandler : DelegatingHandler
    {
        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            IUserKeyInfo userKeyInfo = IoC.Get<IUserKeyInfo>();
            if (userKeyInfo.UserKey != null)
            {
                request.Headers.Add("license-guid", userKeyInfo.UserKey);
            }
            return base.SendAsync(request, cancellationToken);
        }
    }
}
