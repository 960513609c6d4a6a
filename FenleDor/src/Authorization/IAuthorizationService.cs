using System.Threading.Tasks;

namespace FenleDor.Authorization
{
    public interface IAuthorizationService
    {
        /// <summary>
        /// True while an access token from a sign-in is stored.
        /// </summary>
        bool IsAuthorized { get; }

        Task<AuthorizationResult> AuthorizeCredentials(string email, string password);

        Task<AuthorizationResult> AuthorizeOAuthResult(string code);

        Task<AuthorizationResult> AuthorizeAppleIdResult(string idToken, string firstName, string lastName);
    }
}
