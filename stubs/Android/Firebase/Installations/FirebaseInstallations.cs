// Stands in for Firebase.Installations.FirebaseInstallations (Xamarin.Firebase.Installations): deleting the
// installation drops the messaging token, so the next request makes a new one.
namespace Firebase.Installations
{
    public class FirebaseInstallations : Java.Lang.Object
    {
        static readonly FirebaseInstallations _instance = new FirebaseInstallations();

        public static FirebaseInstallations GetInstance(FirebaseApp app) => _instance;

        public Android.Gms.Tasks.Task Delete()
        {
            Messaging.FirebaseMessaging.Instance.DeleteToken();
            return Android.Gms.Tasks.Task.FromResult(null);
        }
    }
}
