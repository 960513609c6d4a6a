// Stands in for Firebase.FirebaseApp (Xamarin.Firebase.Common): the app's one Firebase instance.
namespace Firebase
{
    public class FirebaseApp : Java.Lang.Object
    {
        public static FirebaseApp Instance { get; } = new FirebaseApp();
    }
}
