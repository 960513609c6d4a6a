/*
 * A dialog fragment shown through MvvmCross that warns about a coming forced update. OnCreateView
 * inflates the layout through the binding inflater. OnViewCreated finds and styles the text views,
 * then binds RemainingDaysInForceUpdate to the view model's RemainingDurationInForceUpdate. Each
 * value set through that binding rebuilds the message from the duration's type and count, using
 * plural resources.
 */
using Android.OS;
using Android.Text;
using Android.Views;
using AndroidX.AppCompat.App;
using MvvmCross;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views.Fragments;
using FenleDor.Data;
using FenleDor.Droid.Common;
using FenleDor.Droid.Widgets;
using FenleDor.UI.ViewModels;
using FenleDor.UI.Models;
using FenleDor.UI.Services;
using System;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace FenleDor.Droid.Views
{
    [MvxDialogFragmentPresentation]
    public class UpdateWarningView : MvxDialogFragment<UpdateWarningViewModel>
    {
        #region Fields

        private RobotoTextView _tvHeading;

        private RobotoTextView _tvMessage;

        private RemainingDuration _remainingDaysInForceUpdate;

        /// <summary>
        /// The binding target. Every assignment re-renders the message, and the message rendering
        /// writes to _tvMessage.
        /// </summary>
        public RemainingDuration RemainingDaysInForceUpdate
        {
            get => _remainingDaysInForceUpdate;
            set
            {
                _remainingDaysInForceUpdate = value;

                UpdateWarningMessage(_remainingDaysInForceUpdate);
            }
        }

        #endregion

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            // The base call's result is discarded. The returned view comes from BindingInflate,
            // which lets MvvmCross bindings in the layout attach to this fragment.
            return this.BindingInflate(Resource.Layout.update_warning_view, container, false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            // InitView runs first because, if the binding pushes a value when applied, the
            // setter's UpdateWarningMessage needs _tvMessage to be already found.
            InitView(view);
            SetViewBindings();
        }

        private void InitView(View view)
        {
            _tvHeading = view.FindViewById<RobotoTextView>(Resource.Id.tvHeading);
            _tvMessage = view.FindViewById<RobotoTextView>(Resource.Id.tvMessage);

            _tvHeading.SetRobotoTypeface(RobotoTypeface.Bold);
            _tvMessage.SetRobotoTypeface(RobotoTypeface.Medium);
        }

        private void SetViewBindings()
        {
            var set = this.CreateBindingSet<UpdateWarningView, UpdateWarningViewModel>();
            
            set.Bind(this)
                .For(v => v.RemainingDaysInForceUpdate)
                .To(vm => vm.RemainingDurationInForceUpdate);

            set.Apply();
        }

        /// <summary>
        /// remainingDuration.Number both selects the plural form and fills that form's placeholder.
        /// For example, Day with 3 formats the day plural for 3, and that phrase goes into
        /// updateWarning_deadline. A DurationType not listed leaves dueMessage empty, which blanks
        /// the message.
        /// </summary>
        private void UpdateWarningMessage(RemainingDuration remainingDuration)
        {
#pragma warning disable XA0001,XA0004

            var dueMessage = "";

            // Month, Week, Day and Hour share the same deadline string, while Minute uses a
            // separate "close deadline" string.
            switch (remainingDuration.DurationType)
            {
                case DurationType.Month:
                    dueMessage = Context.GetString(Resource.String.updateWarning_deadline, Context.Resources.GetQuantityString(Resource.Plurals.month, remainingDuration.Number, remainingDuration.Number));

                    break;
                case DurationType.Week:
                    dueMessage = Context.GetString(Resource.String.updateWarning_deadline, Context.Resources.GetQuantityString(Resource.Plurals.week, remainingDuration.Number, remainingDuration.Number));

                    break;
                case DurationType.Day:
                    var daysString = Context.Resources.GetQuantityString(Resource.Plurals.day, remainingDuration.Number, remainingDuration.Number);

                    dueMessage = $"{Context.GetString(Resource.String.updateWarning_deadline, daysString)}";

                    break;
                case DurationType.Hour:
                    var hoursString = Context.Resources.GetQuantityString(Resource.Plurals.hour, remainingDuration.Number, remainingDuration.Number);

                    dueMessage = $"{Context.GetString(Resource.String.updateWarning_deadline, hoursString)}";

                    break;
                case DurationType.Minute:
                    var minutesString = Context.Resources.GetQuantityString(Resource.Plurals.minute, remainingDuration.Number, remainingDuration.Number);
                    
                    dueMessage = $"{Context.GetString(Resource.String.updateWarning_closeDeadline, minutesString)}";

                    break;
            }

            // Parsed as HTML so markup in the deadline strings renders as styling instead of
            // literal tags.
            _tvMessage.TextFormatted = Html.FromHtml(dueMessage);

#pragma warning restore XA0001,XA0004
        }
    }
}
