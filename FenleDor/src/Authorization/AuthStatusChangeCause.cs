namespace FenleDor.Authorization
{
    /// <summary>
    /// Why the signed-in state changed. The one enum for this in the project:
    /// FenleDor.UI.Presentation.AuthorizationChangeCause names the same causes (its
    /// UnauthorizedHttpResponse is <see cref="BecameUnauthorized"/>).
    /// </summary>
    public enum AuthStatusChangeCause
    {
        Unknown,
        SignIn,
        SignOut,
        /// <summary>
        /// The API refused the stored token - let the user know.
        /// </summary>
        BecameUnauthorized,
        SessionExpired,
        /// <summary>
        /// The account cannot be used as it is (the API refused its set-up).
        /// </summary>
        Invalid,
        /// <summary>
        /// The stored account could not be read back.
        /// </summary>
        Deserialize
    }
}
