// Stand-in for MvvmCross's MvxListItemView, written for this project.
using System;
using Android.Content;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace MvvmCross.Platforms.Android.Binding.Views
{
    /// <summary>
    /// Binding-inflates the template (not attached to the parent) in a binding context of its own
    /// whose DataContext is the row's data, and tags the inflated view with itself.
    /// </summary>
    public class MvxListItemView : Java.Lang.Object, IMvxListItemView
    {
        private readonly IMvxAndroidBindingContext _bindingContext;

        public MvxListItemView(Context context, IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId)
        {
            _bindingContext = new MvxAndroidBindingContext(context, layoutInflaterHolder, dataContext);
            TemplateId = templateId;
            Content = _bindingContext.BindingInflate(templateId, parent, false);
            Content.Tag = this;
        }

        /// <summary>
        /// Fixed when the row is made; setting it throws.
        /// </summary>
        public IMvxBindingContext BindingContext
        {
            get => _bindingContext;
            set => throw new NotSupportedException("The binding context of a list item is fixed");
        }

        public View Content { get; set; }

        public virtual object DataContext
        {
            get => _bindingContext.DataContext;
            set => _bindingContext.DataContext = value;
        }

        public int TemplateId { get; }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _bindingContext.ClearAllBindings();
            }

            base.Dispose(disposing);
        }
    }
}
