// Stand-in for MvvmCross's IMvxAndroidBindingContext, written for this project.
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;

namespace MvvmCross.Platforms.Android.Binding.BindingContext
{
    public interface IMvxAndroidBindingContext : IMvxBindingContext
    {
        IMvxLayoutInflaterHolder LayoutInflaterHolder { get; }

        /// <summary>
        /// Inflates the layout, attached to the view group when one is given, and binds each view's
        /// MvxBind attribute in this context.
        /// </summary>
        View BindingInflate(int resourceId, ViewGroup viewGroup);

        /// <summary>
        /// Inflates the layout and binds each view's MvxBind attribute in this context.
        /// </summary>
        View BindingInflate(int resourceId, ViewGroup viewGroup, bool attachToRoot);
    }
}
