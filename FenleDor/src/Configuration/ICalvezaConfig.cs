/*
 * The feedback page and the OAuth flow's addresses, the start address chosen per provider.
 */
using FenleDor.Authorization;

namespace FenleDor.Configuration
{
    public interface ICalvezaConfig
    {
        string FeedbackUri { get; }

        string OAuthEndUri { get; }

        string GetOAuthStartUri(AuthenticationProvider provider);
    }
}
