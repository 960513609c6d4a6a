namespace FenleDor.Authorization
{
    public enum AuthenticationProvider
    {
        Google,
        Facebook,
        Office365,
        /// <summary>
        /// The platform code's name for <see cref="Office365"/>.
        /// </summary>
        Microsoft = Office365
    }
}
