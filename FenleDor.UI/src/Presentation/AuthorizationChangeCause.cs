namespace FenleDor.UI.Presentation
{
    public enum AuthorizationChangeCause
    {
        /// <summary>
        /// Records why authorization changed.
        /// </summary>
        SignIn,
        SignOut,
        /// <summary>
        ///    Token is no longer valid - let the user know.
        /// </summary>
        UnauthorizedHttpResponse,
    }
}
