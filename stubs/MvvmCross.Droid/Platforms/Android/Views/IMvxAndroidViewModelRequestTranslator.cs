// Stand-in for MvvmCross's IMvxAndroidViewModelRequestTranslator, written for this project.
using Android.Content;
using MvvmCross.ViewModels;

namespace MvvmCross.Platforms.Android.Views
{
    public interface IMvxAndroidViewModelRequestTranslator
    {
        /// <summary>
        /// An intent for the activity that shows the request's view model, carrying the request.
        /// </summary>
        Intent GetIntentFor(MvxViewModelRequest request);
    }
}
