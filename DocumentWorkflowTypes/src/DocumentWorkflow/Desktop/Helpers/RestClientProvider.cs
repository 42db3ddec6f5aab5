/*
 * Hands out the HttpClientEx for a server URI by delegating to HttpClientEx.GetInstance.
 */
using DocumentWorkflow.Desktop.Utils;

namespace DocumentWorkflow.Desktop.Helpers
{
    public static class RestClientProvider
    {
        public static HttpClientEx GetClient(string serverUri)
        {
            return HttpClientEx.GetInstance(serverUri);
        }
    }
}
