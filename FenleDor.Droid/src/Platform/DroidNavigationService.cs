/*
 * Opens app screens for agenda entries and subject-dependent entities on Android. Each public
 * entry point builds a view-model request, and the request translator turns it into an intent.
 * That intent is started from the current top activity, or from the application context when no
 * activity is in front. Activity options are optional and can carry a scale-up animation from the
 * tapped view. The view-model type is pushed onto the inherited back stack only when an activity
 * started the screen. It also replaces the welcome wizard with the welcome screen as the first
 * view.
 */
using System;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Views;
using AndroidX.Core.App;
using AndroidX.Core.Content;
using MvvmCross;
using MvvmCross.IoC;
using MvvmCross.Platforms.Android;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.ViewModels;
using MvvmCross.Views;
using FenleDor.Data;
using FenleDor.Data.UI;
using FenleDor.Droid.Common;
using FenleDor.Scheduling;
using FenleDor.UI;
using FenleDor.UI.ViewModels;
using FenleDor.UI.ViewModels.Wizards;
using Serilog;

namespace FenleDor.Droid.Platform
{
    public class DroidNavigationService : NavigationService, IDroidNavigationService
    {
        private IMvxAndroidViewModelRequestTranslator _requestTranslator;
        /// <summary>
        /// Resolved lazily as a fallback when the constructor received null.
        /// </summary>
        private IMvxAndroidViewModelRequestTranslator RequestTranslator => _requestTranslator ??
                                                                           (_requestTranslator =
                                                                               Mvx.IoCProvider.Resolve
                                                                                   <IMvxAndroidViewModelRequestTranslator
                                                                                   >());

        public DroidNavigationService(IMvxViewModelLoader viewModelLoader, IMvxViewDispatcher mvxViewDispatcher,
            IMvxIoCProvider mvxIoCProvider, IMvxAndroidViewModelRequestTranslator requestTranslator)
            : base(
                viewModelLoader, mvxViewDispatcher, mvxIoCProvider)
        {
            // May be stored as null here; the RequestTranslator property resolves and caches an
            // instance on first use.
            _requestTranslator = requestTranslator;
        }

        /// <summary>
        /// Opens an agenda entry, scaling up from the tapped view when possible.
        /// </summary>
        public void ViewEntry(AgendaEntry entry, View transitionFromView)
        {
            this.ShowViewModel(this.GetRequest(entry), transitionFromView);
        }

        /// <summary>
        /// The caller supplies options, which may be null; in that case the activity starts with no
        /// options bundle.
        /// </summary>
        public void ViewEntry(AgendaEntry entry, ActivityOptionsCompat options)
        {
            this.ShowViewModel(this.GetRequest(entry), options);
        }

        /// <summary>
        /// Same path as ViewEntry, but the request is built from the entity instead of an agenda
        /// entry.
        /// </summary>
        public void ViewEntity<T>(T entity, View transitionFromView) where T : SubjectDependentEntity
        {
            this.ShowViewModel(this.GetRequest(entity), transitionFromView);
        }

        private void ShowViewModel(MvxViewModelRequest request, View transitionFromView)
        {
            // Stays null when no transition applies, and the overload below then passes a null
            // bundle.
            ActivityOptionsCompat options = null;

            // GetGlobalVisibleRect fills this rectangle with the view's visible bounds, which
            // become the start region of the scale-up.
            var rect = new Rect();

            // Scale-up needs Lollipop and a view that is at least partly visible; otherwise the
            // screen opens without a transition.
            if (OS.HasLollipops && transitionFromView.GetGlobalVisibleRect(rect))
            {
                options = ActivityOptionsCompat.MakeScaleUpAnimation(
                    transitionFromView,
                    rect.Left, rect.Top, rect.Width(), rect.Height());
            }

            ShowViewModel(request, options);
        }

        private void ShowViewModel(MvxViewModelRequest request, ActivityOptionsCompat options)
        {
            // Goes through the property, so a translator is resolved here if the constructor
            // received none.
            var intent = this.RequestTranslator.GetIntentFor(request);
            var bundle = options?.ToBundle();

            // Looked up on every call because the top activity changes as screens open and close.
            var activity = Mvx.IoCProvider.Resolve<IMvxAndroidCurrentTopActivity>().Activity;

            // With no foreground activity the application context is used, which requires NewTask;
            // the back stack is not updated in that case.
            if (activity == null)
            {
                Log.Warning(
                    "Cannot Resolve current top activity. Creating new activity from Application Context");
                intent.AddFlags(ActivityFlags.NewTask);
                ContextCompat.StartActivity(global::Android.App.Application.Context, intent, bundle);
            }
            else
            {
                ContextCompat.StartActivity(activity, intent, bundle);
                // Pushed only after a successful start from an activity, so the back stack follows
                // what the user can navigate back through.
                this.BackStack.Push(request.ViewModelType);
            }
        }

        public override Type GetFirstViewAuthorized(User user)
        {
            // The base class picks the first view for this user; only one result is remapped
            // below.
            var type = base.GetFirstViewAuthorized(user);

            // On Android the welcome screen stands in for the welcome wizard.
            if (type == typeof(WelcomeWizardViewModel))
                return typeof(WelcomeViewModel);

            return type;
        }
    }
}
