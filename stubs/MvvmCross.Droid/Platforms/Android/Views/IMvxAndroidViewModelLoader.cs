// Stand-in for MvvmCross's IMvxAndroidViewModelLoader, written for this project.
using System;
using Android.Content;
using MvvmCross.ViewModels;

namespace MvvmCross.Platforms.Android.Views
{
    public interface IMvxAndroidViewModelLoader
    {
        /// <summary>
        /// The view model for an activity started with the intent: the instance the intent's
        /// request carried, or one loaded for its request. A request for a view model that is not a
        /// viewModelTypeHint (a host activity given a page's request) loads the hint's default
        /// request instead, as does an intent without a request; null without either.
        /// </summary>
        IMvxViewModel Load(Intent intent, Type viewModelTypeHint);
    }
}
