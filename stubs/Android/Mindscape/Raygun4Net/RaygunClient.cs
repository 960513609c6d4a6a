// Stands in for Mindscape.Raygun4Net.RaygunClient (the Raygun crash-report client): the one client attached for the
// process, with its key and user.
namespace Mindscape.Raygun4Net
{
    public class RaygunClient
    {
        RaygunClient(string apiKey, string user)
        {
            ApiKey = apiKey;
            User = user;
        }

        public static RaygunClient Current { get; private set; }

        public string ApiKey { get; }

        public string User { get; set; }

        public static void Attach(string apiKey, string user) => Current = new RaygunClient(apiKey, user);
    }
}
