using System;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using FenleDor.Data;
using FenleDor.Net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace FenleDor.Authorization
{
    /// <summary>
    /// Signs in through the web API and keeps the access token it returns for
    /// <see cref="HttpApiClient"/>. The user is handed back, not stored: the sign-in view model
    /// decides whether the old user's data is wiped first.
    /// </summary>
    public class AuthorizationService : IAuthorizationService
    {
        private readonly IHttpApiClient _httpApiClient;
        private readonly IStorageProvider _storageProvider;

        public AuthorizationService(IHttpApiClient httpApiClient, IStorageProvider storageProvider)
        {
            _httpApiClient = httpApiClient;
            _storageProvider = storageProvider;
        }

        public bool IsAuthorized => _storageProvider.GetSetting<string>(HttpApiClient.AccessTokenSettingKey) != null;

        public Task<AuthorizationResult> AuthorizeCredentials(string email, string password)
        {
            if (String.IsNullOrWhiteSpace(email) || String.IsNullOrEmpty(password))
            {
                return Task.FromResult(AuthorizationResult.Refused("Please enter your e-mail address and password."));
            }

            return AuthorizeAsync("auth/credentials", new { email = email.Trim(), password });
        }

        public Task<AuthorizationResult> AuthorizeOAuthResult(string code)
        {
            if (String.IsNullOrEmpty(code))
            {
                return Task.FromResult(AuthorizationResult.Refused("The sign-in did not return a code."));
            }

            return AuthorizeAsync("auth/oauth", new { code });
        }

        public Task<AuthorizationResult> AuthorizeAppleIdResult(string idToken, string firstName, string lastName)
        {
            if (String.IsNullOrEmpty(idToken))
            {
                return Task.FromResult(AuthorizationResult.Refused("The sign-in with Apple did not return an identity."));
            }

            return AuthorizeAsync("auth/apple", new { id_token = idToken, first_name = firstName, last_name = lastName });
        }

        /// <summary>
        /// A refusal by the API (wrong password, unknown code) is a result; a failure to reach it
        /// is thrown.
        /// </summary>
        private async Task<AuthorizationResult> AuthorizeAsync(string path, object body)
        {
            JObject response;

            try
            {
                response = await _httpApiClient.PostJsonAsync<JObject>(path, JsonConvert.SerializeObject(body), false).ConfigureAwait(false);
            }
            catch (HttpApiException e)
            {
                return AuthorizationResult.Refused(e.ErrorMessage.Message);
            }

            _storageProvider.AddOrUpdateSetting(HttpApiClient.AccessTokenSettingKey, response.Value<string>("token"));

            return AuthorizationResult.Authorized(response["user"].ToObject<User>(JsonSerializer.Create(HttpApiClient.SerializerSettings)));
        }
    }
}
