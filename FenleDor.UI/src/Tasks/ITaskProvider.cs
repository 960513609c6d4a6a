using System;

namespace FenleDor.UI.Tasks
{
    /// <summary>
    /// Hands work to other apps of the device: browser, mail, store, social apps.
    /// </summary>
    public interface ITaskProvider
    {
        void ShowWebUri(Uri uri);

        bool TryShowNativeUri(Uri uri);

        void ShowEmailComposer(string subject, string body, string to);

        void ShowFacebookPage();

        /// <summary>
        /// Opens the app's page in the store it was installed from.
        /// </summary>
        void ReviewApp();
    }
}
