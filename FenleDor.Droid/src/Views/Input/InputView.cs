/*
 * Shared base for the input screens. SetContentView wraps each screen's layout in a common frame
 * with a content area, an error summary and a save button; subclasses call it from OnCreate with
 * their own layout. Saving hides the keyboard and clears focus before running the view model's
 * save command, and the home button runs the cancel command. When the error summary's height
 * differs from the content's top margin, the content slides by the difference and the margin is
 * then set to match. The title comes from GetViewTitle once the view model is loaded and is empty
 * before that.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Content;
using Android.Views.Animations;
using Android.Views.InputMethods;
using AndroidX.AppCompat.App;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using FenleDor.UI.ViewModels.Input;
using FenleDor.Droid.Common;
using System;
using ActionBar = AndroidX.AppCompat.App.ActionBar;

namespace FenleDor.Droid.Views.Input
{
    public interface IInputView
    {
        void SetContentView(int layoutResId);
    }

    public abstract class InputView<TViewModel> : BaseNonCoreView<TViewModel>, IInputView
        where TViewModel : FenleDor.UI.ViewModels.Base.BaseViewModel, IInputViewModel
    {
        public override void SetContentView(int layoutResId)
        {
            // The frame layout goes in first; the screen's layout is then inflated with bindings
            // and added into the frame's content container.
            SetContentViewNoWrap(Resource.Layout.input_base_view);
            
            var contentView = this.BindingInflate(layoutResId, null);
            var containerView = this.FindViewById<ViewGroup>(Resource.Id.input_viewContent);
            
            containerView.AddView(contentView);
			        
            // The bottom padding is raised to at least the shared dimension: an own padding of 8
            // px with a 24 px dimension gives 24, and a larger own value is kept.
            contentView.SetPadding(
                contentView.PaddingLeft, 
                contentView.PaddingTop, 
                contentView.PaddingRight, 
                Math.Max(contentView.PaddingBottom, Resources.GetDimensionPixelSize(Resource.Dimension.input_viewContent_bottomPad)));
			
            var inputErrorSummary = this.FindViewById<View>(Resource.Id.input_errorSummaryContainer);
            // Layout changes fire on every layout pass; the handler only animates when the
            // summary's height differs from the current margin.
            inputErrorSummary.LayoutChange += (s, e) => this.InputErrorSummaryOnLayout();


            this.FindViewById(Resource.Id.action_save).Click += this.SaveOnClick;
        }

        private void SaveOnClick(object sender, EventArgs e)
        {
            if (this.CurrentFocus != null)
            {
                InputMethodManager.FromContext(this).HideSoftInputFromWindow(this.CurrentFocus.WindowToken, 0);
            }

            this.ClearFocus();

            this.ViewModel.SaveCommand.Execute(null);
        }

        protected override void OnSetActionBar(ActionBar ab)
        {
            base.OnSetActionBar(ab);
            ab.SetDisplayHomeAsUpEnabled(true);
            ab.SetHomeAsUpIndicator(Resource.Drawable.ic_clear_action_light);
            
            this.SetViewTitle();
        }

        private void InputErrorSummaryOnLayout()
        {
            var inputErrorSummary = this.FindViewById(Resource.Id.input_errorSummaryContainer);
            var inputContentView = this.FindViewById(Resource.Id.input_viewContent);

            var inputContentViewLayoutParams = (ViewGroup.MarginLayoutParams)inputContentView.LayoutParameters;

            var offset = inputErrorSummary.MeasuredHeight;

            if (offset != inputContentViewLayoutParams.TopMargin)
            {
                // The content slides by the change in height: with a margin of 0 and a 60 px
                // summary it moves down 60 px over 150 ms.
                var animation = new TranslateAnimation(0, 0, 0, offset - inputContentViewLayoutParams.TopMargin)
                {
                    Duration = 150,
                    Interpolator = AnimationHelper.GetFastOutSlowInInterpolator(this)
                };

                animation.AnimationEnd += (s, e) =>
                {
                    inputContentView.ClearAnimation();
                    // The margin is set only when the animation ends, and the animation is cleared
                    // first so the content does not shift twice.
                    inputContentViewLayoutParams.TopMargin = offset;
                    inputContentView.RequestLayout();
                };

                inputContentView.StartAnimation(animation);
            }
        }

        protected override void ViewModelOnLoaded()
        {
            base.ViewModelOnLoaded();
            
            this.SetViewTitle();
        }

        protected virtual void SetViewTitle()
        {
            var ab = this.SafeGet(x => x.SupportActionBar);

            if (ab != null)
            {
                // The title stays empty until the view model is loaded, because IsNew is not yet
                // settled before that.
                ab.Title = this.ViewModel.IsLoaded ? this.GetViewTitle(this.ViewModel.IsNew) : string.Empty;
            }
        }

        protected virtual string GetViewTitle(bool isNew)
        {
            return !isNew ? "Edit Item" : "New Item";
        }

        /// <summary>
        /// Hide the menu.
        /// </summary>
        /// <param name="menu">Unused.</param>
        /// <returns>True.</returns>
        public sealed override bool OnCreateOptionsMenu(IMenu menu)
        {
            // Returning true with no items added leaves the options menu empty.
            return true;
        }

        public sealed override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Android.Resource.Id.Home:
                    // The home button shows the clear icon and cancels the input.
                    this.ViewModel.CancelInputCommand.Execute(null);
                    return true;
            }

            return false;
        }
        
        private void ClearFocus(ViewGroup viewGroup = null)
        {
            if (viewGroup == null)
            {
                viewGroup = this.FindViewById<ViewGroup>(Resource.Id.input_viewContent);
                // The content container is made focusable so focus has somewhere to settle once
                // its children give it up.
                viewGroup.Focusable = true;
                viewGroup.FocusableInTouchMode = true;
            }
            
            // Walks nested groups recursively, so every descendant drops focus, not just direct
            // children.
            for (var i = 0; i < viewGroup.ChildCount; i++)
            {
                var view = viewGroup.GetChildAt(i);

                view.ClearFocus();

                if (view is ViewGroup childViewGroup)
                {
                    this.ClearFocus(childViewGroup);
                }
            }
        }
    }
}
