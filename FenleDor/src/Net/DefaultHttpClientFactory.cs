using System.Net.Http;

namespace FenleDor.Net
{
    public class DefaultHttpClientFactory : IHttpClientFactory
    {
        // One client for the process, so connections are reused rather than opened per call.
        private static readonly HttpClient Client = new HttpClient();

        public HttpClient CreateClient()
        {
            return Client;
        }
    }
}
