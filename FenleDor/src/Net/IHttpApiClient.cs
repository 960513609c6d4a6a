/*
 * JSON calls to the web API: a GET with escaped query pairs, and a POST that is either typed or
 * ignores the reply.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FenleDor.Net
{
    public interface IHttpApiClient
    {
        Task<T> GetAsync<T>(string path, params KeyValuePair<string, string>[] query);

        Task<T> PostJsonAsync<T>(string path, string json, bool authorized = true);

        Task PostJsonAsync(string path, string json, bool authorized = true);
    }
}
