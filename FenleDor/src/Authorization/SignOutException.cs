using System;

namespace FenleDor.Authorization
{
    /// <summary>
    /// Sign-out stopped because local changes could not be synced first; signing out with force
    /// goes ahead anyway.
    /// </summary>
    public class SignOutException : Exception
    {
        public SignOutException(string message, Exception innerException = null)
            : base(message, innerException) { }
    }
}
