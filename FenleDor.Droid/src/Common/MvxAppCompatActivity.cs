/*
 * Makes an AppCompat activity act as an MvvmCross view by holding a binding context whose
 * DataContext is the view model. Lifecycle events come from the event-source base and are hooked
 * in the constructor, and layouts set by resource id are inflated through the binding inflater so
 * their bindings attach to this context.
 */
using Android.Content;
using Android.OS;
using Cirrious.CrossCore.Core;
using Cirrious.MvvmCross.Binding.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.Views;
using Cirrious.MvvmCross.Droid.Views;
using Cirrious.MvvmCross.ViewModels;

namespace FenleDor.Droid.Common
{
    public abstract class MvxAppCompatActivity : MvxEventSourceAppCompatActivity, IMvxAndroidView, IMvxLayoutInflater, IMvxBindingContextOwner
    {
        protected MvxAppCompatActivity()
        {
            // This activity serves as both the Android context and the layout inflater owner for
            // the binding context.
            this.BindingContext = new MvxAndroidBindingContext(this, this);

            this.AddEventListeners();
        }

        public object DataContext
        {
            get { return BindingContext.DataContext; }
            set { BindingContext.DataContext = value; }
        }

        public IMvxViewModel ViewModel
        {
            get { return DataContext as IMvxViewModel; }
            set
            {
                DataContext = value;
                // Subclasses are notified only after DataContext already holds the new view model.
                OnViewModelSet();
            }
        }

        public void MvxInternalStartActivityForResult(Intent intent, int requestCode)
        {
            // The direct base is the event-source activity, so its override still raises
            // StartActivityForResultCalled.
            base.StartActivityForResult(intent, requestCode);
        }

        protected virtual void OnViewModelSet()
        { }

        #region IMvxBindingContextOwner Members

        public IMvxBindingContext BindingContext { get; set; }

        #endregion

        public override void SetContentView(int layoutResId)
        {
            // Inflating through bindings with no parent attaches layout bindings to BindingContext
            // before the view becomes the content.
            var view = this.BindingInflate(layoutResId, null);

            SetContentView(view);
        }
    }
}
