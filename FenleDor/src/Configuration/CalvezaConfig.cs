using System;
using FenleDor.Authorization;

namespace FenleDor.Configuration
{
    /// <summary>
    /// Where the app finds the planner's web API and its web pages. The API base address is read
    /// from the environment variable FENLEDOR_API_BASE_URI; without it the app uses
    /// http://127.0.0.1:5000/, where the README starts the API stand-in. The web pages are paths
    /// of the same host. A platform may put its own subclass in <see cref="Current"/>.
    /// </summary>
    public class CalvezaConfig : ICalvezaConfig
    {
        public const string ApiBaseUriVariable = "FENLEDOR_API_BASE_URI";
        public const string DefaultApiBaseUri = "http://127.0.0.1:5000/";

        private static CalvezaConfig _current;

        public static CalvezaConfig Current
        {
            get => _current ?? (_current = new CalvezaConfig());
            set => _current = value;
        }

        /// <summary>
        /// Always ends in '/', so relative paths resolve below it.
        /// </summary>
        public virtual string ApiBaseUri => (Environment.GetEnvironmentVariable(ApiBaseUriVariable) ?? DefaultApiBaseUri).TrimEnd('/') + "/";

        public virtual string WebAppUri => ApiBaseUri;

        public virtual string AppVersionName => "5.0.9";

        public virtual string SignUpUri => WebAppUri + "sign-up";
        public virtual string PasswordResetUri => WebAppUri + "password/reset";
        public virtual string FindOutMoreUri => WebAppUri + "about";
        public virtual string PrivacyPolicyUri => WebAppUri + "privacy";
        public virtual string TermsOfServiceUri => WebAppUri + "terms";
        public virtual string FeedbackUri => WebAppUri + "feedback";
        public virtual string SupportEmailAddress => "support@" + new Uri(WebAppUri).Host;

        // No social accounts are configured, so the "native" links are the web pages themselves.
        public virtual string TwitterProfileUri => WebAppUri + "twitter";
        public virtual string TwitterProfileDeeplink => TwitterProfileUri;
        public virtual string FacebookPageUri => WebAppUri + "facebook";
        public virtual string FacebookPageDeeplink => FacebookPageUri;

        /// <summary>
        /// The web flow ends on this address with ?code=... or ?error=...
        /// </summary>
        public virtual string OAuthEndUri => ApiBaseUri + "oauth/complete";

        public virtual string GetOAuthStartUri(AuthenticationProvider provider)
        {
            return ApiBaseUri + "oauth/" + provider.ToString().ToLowerInvariant() + "?redirect_uri=" + Uri.EscapeDataString(OAuthEndUri);
        }
    }
}
