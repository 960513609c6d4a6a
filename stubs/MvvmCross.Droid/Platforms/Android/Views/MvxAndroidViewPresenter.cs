// Stand-in for MvvmCross's MvxAndroidViewPresenter, written for this project.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using AndroidX.Fragment.App;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views.Fragments;
using MvvmCross.Presenters;
using MvvmCross.ViewModels;
using MvvmCross.Views;

namespace MvvmCross.Platforms.Android.Views
{
    /// <summary>
    /// Shows a request's view: an activity is started with the translator's intent from the top
    /// activity (from the application context, as a new task, when there is none); a dialog
    /// fragment marked [MvxDialogFragmentPresentation] gets its view model loaded and is shown
    /// over the top activity; any other fragment goes to ShowFragment, which a subclass must
    /// provide. Close finishes the activity or dismisses the dialog that shows the view model.
    /// </summary>
    public class MvxAndroidViewPresenter : MvxViewPresenter, IMvxAndroidViewPresenter
    {
        /// <summary>
        /// The intent extra that holds the serialized MvxViewModelRequest.
        /// </summary>
        public const string ViewModelRequestBundleKey = "MvxLaunchData";

        private readonly List<MvxDialogFragment> _dialogs = new List<MvxDialogFragment>();

        protected MvxAndroidViewsContainer ViewsContainer => Mvx.IoCProvider.Resolve<MvxAndroidViewsContainer>();

        protected MvxAndroidLifetimeMonitor LifetimeMonitor => Mvx.IoCProvider.Resolve<MvxAndroidLifetimeMonitor>();

        public override Task<bool> Show(MvxViewModelRequest request)
        {
            var viewType = ViewsContainer.GetViewType(request.ViewModelType) ?? throw new InvalidOperationException("No view shows " + request.ViewModelType.FullName);

            if (typeof(Activity).IsAssignableFrom(viewType)) return ShowActivity(viewType, request);

            return viewType.GetCustomAttribute<MvxDialogFragmentPresentationAttribute>() != null
                ? ShowDialogFragment(viewType, request)
                : ShowFragment(viewType, request);
        }

        protected virtual Task<bool> ShowActivity(Type viewType, MvxViewModelRequest request)
        {
            var intent = ViewsContainer.GetIntentFor(request);
            var activity = LifetimeMonitor.Activity;

            if (activity == null)
            {
                intent.AddFlags(ActivityFlags.NewTask);
                Application.Context.StartActivity(intent);
            }
            else
            {
                activity.StartActivity(intent);
            }

            return Task.FromResult(true);
        }

        protected virtual Task<bool> ShowDialogFragment(Type viewType, MvxViewModelRequest request)
        {
            var dialog = (MvxDialogFragment)Activator.CreateInstance(viewType);
            dialog.ViewModel = Mvx.IoCProvider.Resolve<IMvxViewModelLoader>().LoadViewModel(request);
            dialog.Show(((FragmentActivity)LifetimeMonitor.Activity).SupportFragmentManager, viewType.Name);
            _dialogs.Add(dialog);
            return Task.FromResult(true);
        }

        /// <summary>
        /// Throws: the app's presenter decides where a fragment goes.
        /// </summary>
        protected virtual Task<bool> ShowFragment(Type viewType, MvxViewModelRequest request)
        {
            throw new NotSupportedException(viewType.FullName + " is a fragment; the app's presenter must override ShowFragment to host it");
        }

        public override Task<bool> Close(IMvxViewModel viewModel)
        {
            var dialog = _dialogs.FirstOrDefault(d => d.ViewModel == viewModel);
            if (dialog != null)
            {
                _dialogs.Remove(dialog);
                dialog.Dismiss();
                return Task.FromResult(true);
            }

            var activity = LifetimeMonitor.Activities.LastOrDefault(a => (a as IMvxView)?.ViewModel == viewModel);
            activity?.Finish();
            return Task.FromResult(activity != null);
        }
    }
}
