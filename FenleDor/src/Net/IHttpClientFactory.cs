using System.Net.Http;

namespace FenleDor.Net
{
    /// <summary>
    /// Gives the HttpClient that API calls go through; a platform can hand out one with its own
    /// message handler.
    /// </summary>
    public interface IHttpClientFactory
    {
        HttpClient CreateClient();
    }
}
