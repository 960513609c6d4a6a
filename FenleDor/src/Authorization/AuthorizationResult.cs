/*
 * The outcome of a sign-in: Authorized holds the user, while Refused wraps the message and leaves
 * IsAuthorized false and User null. The setters are private, so these two factories are the only
 * ways to build one.
 */
using FenleDor.Data;
using FenleDor.Net;

namespace FenleDor.Authorization
{
    public class AuthorizationResult
    {
        public static AuthorizationResult Authorized(User user)
        {
            return new AuthorizationResult { IsAuthorized = true, User = user };
        }

        public static AuthorizationResult Refused(string message)
        {
            return new AuthorizationResult { ErrorMessage = new ApiErrorMessage(message) };
        }

        public bool IsAuthorized { get; private set; }

        public User User { get; private set; }

        public ApiErrorMessage ErrorMessage { get; private set; }
    }
}
