/*
 * Builds requests to the web API and turns the responses into typed results or exceptions.
 * GetAsync and both PostJsonAsync overloads pass their work to SendAsync. SendAsync resolves the
 * path against the configured base URI and adds the stored bearer token when the call is
 * authorized. It then sends the request through the factory's HttpClient and reads the whole body.
 * A non-success status throws the exception built from that body; otherwise the body is
 * deserialized with the shared settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using FenleDor.Configuration;
using FenleDor.Data;
using FenleDor.Data.Serialization;
using Newtonsoft.Json;

namespace FenleDor.Net
{
    /// <summary>
    /// Sends JSON to the planner's web API at <see cref="CalvezaConfig.ApiBaseUri"/>. Authorized
    /// calls carry the access token that a sign-in stored in the storage provider's settings.
    /// </summary>
    public class HttpApiClient : IHttpApiClient
    {
        /// <summary>
        /// Settings key under which SendAsync looks up the access token before each authorized
        /// call.
        /// </summary>
        public const string AccessTokenSettingKey = "API_ACCESS_TOKEN";

        /// <summary>
        /// Every response that SendAsync deserializes goes through these settings, so they share
        /// one contract resolver.
        /// </summary>
        public static readonly JsonSerializerSettings SerializerSettings = new JsonSerializerSettings { ContractResolver = CalvezaJsonContractResolver.Default };

        private readonly IHttpClientFactory _httpClientFactory;
        private readonly IStorageProvider _storageProvider;

        public HttpApiClient(IHttpClientFactory httpClientFactory, IStorageProvider storageProvider)
        {
            _httpClientFactory = httpClientFactory;
            _storageProvider = storageProvider;
        }

        /// <summary>
        /// Always authorized. The pairs ("q","a b") and ("n","2") give "?q=a%20b&amp;n=2", and no
        /// pairs give no '?' at all.
        /// </summary>
        public Task<T> GetAsync<T>(string path, params KeyValuePair<string, string>[] query)
        {
            // Each pair is its own key=value, so a key given twice is sent twice.
            var queryString = query.Length == 0 ? String.Empty : "?" + String.Join("&", query.Select(x => Uri.EscapeDataString(x.Key) + "=" + Uri.EscapeDataString(x.Value)));

            return SendAsync<T>(HttpMethod.Get, path + queryString, null, true);
        }

        public Task<T> PostJsonAsync<T>(string path, string json, bool authorized = true)
        {
            return SendAsync<T>(HttpMethod.Post, path, json, authorized);
        }

        /// <summary>
        /// The body is still parsed, as an object, but callers only get a Task to await.
        /// </summary>
        public Task PostJsonAsync(string path, string json, bool authorized = true)
        {
            return SendAsync<object>(HttpMethod.Post, path, json, authorized);
        }

        private async Task<T> SendAsync<T>(HttpMethod method, string path, string json, bool authorized)
        {
            // Relative URI rules apply: a path that starts with '/' replaces the base's path, and
            // a base without a trailing '/' loses its last segment.
            using (var request = new HttpRequestMessage(method, new Uri(new Uri(CalvezaConfig.Current.ApiBaseUri), path)))
            {
                if (json != null)
                {
                    request.Content = new StringContent(json, Encoding.UTF8, "application/json");
                }

                // With no stored token, an authorized call still goes out, just without an
                // Authorization header.
                var token = authorized ? _storageProvider.GetSetting<string>(AccessTokenSettingKey) : null;

                if (token != null)
                {
                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
                }

                using (var response = await _httpClientFactory.CreateClient().SendAsync(request).ConfigureAwait(false))
                {
                    // The body is read before the status check, so an error body can feed
                    // HttpApiException.FromResponse.
                    var body = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    if (!response.IsSuccessStatusCode)
                    {
                        throw HttpApiException.FromResponse(response.StatusCode, response.ReasonPhrase, body);
                    }

                    // An empty body, as from a 204, yields default(T): null for reference types
                    // and zero for numbers.
                    return String.IsNullOrEmpty(body) ? default(T) : JsonConvert.DeserializeObject<T>(body, SerializerSettings);
                }
            }
        }
    }
}
