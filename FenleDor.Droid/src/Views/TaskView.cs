/*
 * A task detail screen built on EntityView. OnCreate looks up the views, wires the seek bar's
 * touch events and the link clicks of two rich text views, then applies the view model's current
 * state and completed text once. OnViewModelSet registers listeners that redo those two updates
 * whenever State or CompletedRelativeText changes. SetColor tints the seek bar and the link text
 * from the palette. Dragging the seek bar fades the progress label out; releasing it fades the
 * label back in and writes the bar's value to the view model's item.
 */
using Android.App;
using Android.Content.Res;
using Android.OS;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using MiroVo.DiscreteSeekBar;
using MvvmCross.Platforms.Android.Views;
using FenleDor.Data;
using FenleDor.Droid.Common;
using FenleDor.UI.ViewModels.View;
using FenleDor.Droid.Widgets;
using static MiroVo.DiscreteSeekBar.DiscreteSeekBar;

namespace FenleDor.Droid.Views
{
    [Activity]
    public class TaskView : EntityView<Task, TaskViewModel>
    {
        #region Properties

        public override int LayoutResourceId => Resource.Layout.task_view;

        #endregion

        #region Fields

        private DiscreteSeekBar _seekBar;
        private TextView _progressTextView;
        private RichTextView _completedAtTextView;
        private RobotoTextView _dueDateCaptionTextView;
        /// <summary>
        /// The views whose link color SetColor tints. The array stays null until OnCreate fills it,
        /// so SetColor checks for null first.
        /// </summary>
        private TextView[] _textViewsWithLinks;

        #endregion

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            _progressTextView = FindViewById<TextView>(Resource.Id.tvProgressText);
            _seekBar = FindViewById<DiscreteSeekBar>(Resource.Id.seekBar);
            // The start-touch and stop-touch handlers fade the progress label. The progress value
            // itself is only stored on release.
            _seekBar.StartTrackingTouch += SeekBarOnStartTrackingTouch;
            _seekBar.StopTrackingTouch += SeekBarOnStopTrackingTouch;

            _completedAtTextView = FindViewById<RichTextView>(Resource.Id.tvCompletedAt);
            _dueDateCaptionTextView = FindViewById<RobotoTextView>(Resource.Id.tvDayCaption);
            
            var messageTextView = FindViewById<RichTextView>(Resource.Id.tvMessage);
            // The Spannable buffer keeps the URL spans that Html.FromHtml produced, so LinkClick
            // can read them from the click event.
            messageTextView.SetText(Html.FromHtml(Resources.GetString(Resource.String.task_viewCompletedMessage)), TextView.BufferType.Spannable);
            messageTextView.LinkClick += LinkClick;
            _completedAtTextView.LinkClick += LinkClick;

            // tvCompleted gets the link color here but no LinkClick handler. Only messageTextView
            // and _completedAtTextView react to clicks.
            _textViewsWithLinks = new [] { _completedAtTextView, FindViewById<TextView>(Resource.Id.tvCompleted), messageTextView };

            // Applies the view model's current values now that the views exist. Later changes come
            // through the listeners in OnViewModelSet.
            SetCompletedRelativeText();
            ViewModelOnStateChange();
        }

        protected override void SetColor(MaterialPalette palette)
        {
            base.SetColor(palette);

            var seekBar = _seekBar.SafeGet();

            if (seekBar != null)
            {
                seekBar.SetThumbColor(palette.PrimaryColor, palette.PrimaryColor);
                seekBar.SetScrubberColor(palette.PrimaryColor);
                seekBar.SetTrackColor(palette.PrimaryColor);
            }

            if (_textViewsWithLinks != null)
            {
                // The three state arrays pair by index with the three colors: enabled takes
                // PrimaryColor, while pressed and focused take PrimaryColorLight.
                var linkTextColor = new ColorStateList(new[] { new[] { Android.Resource.Attribute.StateEnabled }, new[] { Android.Resource.Attribute.StatePressed }, new[] { Android.Resource.Attribute.StateFocused } },
                                                       new int[] { palette.PrimaryColor, palette.PrimaryColorLight, palette.PrimaryColorLight });

                foreach (var textView in _textViewsWithLinks)
                    textView.SafeGet()?.SetLinkTextColor(linkTextColor);
            }
        }

        protected override void OnViewModelSet()
        {
            base.OnViewModelSet();

            // The handlers are registered by property name. Each rereads the view model itself
            // instead of using event data.
            ViewModelListener
                .Listen(nameof(TaskViewModel.State), ViewModelOnStateChange)
                .Listen(nameof(TaskViewModel.CompletedRelativeText), SetCompletedRelativeText);
        }

        /// <summary>
        /// Rescheduled or Late tasks get a Medium caption weight, and every other state gets
        /// Regular. If the view model or the caption view is missing, nothing changes.
        /// </summary>
        private void ViewModelOnStateChange()
        {
            var vm = ViewModel;
            var dueDateCaptionTextView = this.SafeGet(x => x._dueDateCaptionTextView);

            if (vm != null && dueDateCaptionTextView != null)
            {
                if (vm.State == TaskState.Rescheduled || vm.State == TaskState.Late)
                    dueDateCaptionTextView.SetRobotoTypeface(RobotoTypeface.Medium);
                else
                    dueDateCaptionTextView.SetRobotoTypeface(RobotoTypeface.Regular);
            }
        }

        /// <summary>
        /// A null or blank relative text clears the field. Otherwise the text is substituted into
        /// the task_viewCompletedAt format string, so for example "yesterday" replaces {0}, and the
        /// result is parsed as HTML.
        /// </summary>
        private void SetCompletedRelativeText()
        {
            var completedRelativeText = ViewModel?.CompletedRelativeText;
            var completedAtTextView = _completedAtTextView.SafeGet();

            if (completedAtTextView != null)
            {
                if (string.IsNullOrWhiteSpace(completedRelativeText))
                {
                    completedAtTextView.Text = null;
                    return;
                }

                var postfix = Resources.GetString(Resource.String.task_viewCompletedAt);
                var htmlText = string.Format(postfix, completedRelativeText);

                completedAtTextView.SetText(Html.FromHtml(htmlText), TextView.BufferType.Spannable);
            }
        }

        #region Events

        /// <summary>
        /// Only the first clicked span is checked. A non-URL span returns without marking the event
        /// handled. Any URL other than the two known ones still sets Handled.
        /// </summary>
        private void LinkClick(object sender, LocalLinkEventArgs e)
        {
            if (!(e.ClickedSpans[0] is URLSpan urlSpan)) return;

            switch (urlSpan.URL)
            {
                case "EDIT_TASK":
                    ViewModel.EditCommand.Execute();
                    break;
                case "SET_INCOMPLETE":
                    ViewModel.SetIncompleteCommand.Execute();
                    break;
            }

            e.Handled = true;
        }

        private void SeekBarOnStartTrackingTouch(object sender, StartTrackingTouchEventArgs e)
        {
            // Cancels a fade that is still running, so the new fade starts from the given alpha
            // instead of overlapping the old one.
            _progressTextView.ClearAnimation();
            _progressTextView.StartAnimation(GetProgressTextAnimation(1f, 0f));
        }

        private void SeekBarOnStopTrackingTouch(object sender, StopTrackingTouchEventArgs e)
        {
            _progressTextView.ClearAnimation();
            _progressTextView.StartAnimation(GetProgressTextAnimation(0f, 1f));

            var item = ViewModel?.Item;

            if (item != null)
            {
                // The progress is written only when the touch ends, not on every step of the drag.
                // If the view model or its item is null, the value is dropped.
                item.Progress = e.SeekBar.Progress;
            }
        }

        private Animation GetProgressTextAnimation(float fromAlpha, float toAlpha)
        {
            // A 300 ms alpha fade. FillAfter keeps the final alpha after the animation ends, so
            // the label stays hidden for the rest of the drag.
            return new AlphaAnimation(fromAlpha, toAlpha)
            {
                Duration = 300L,
                Interpolator = AnimationHelper.GetFastOutSlowInInterpolator(this),
                FillAfter = true
            };
        }

        #endregion
    }
}
