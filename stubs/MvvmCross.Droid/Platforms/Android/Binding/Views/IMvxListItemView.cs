// Stand-in for MvvmCross's IMvxListItemView, written for this project.
using Android.Views;
using MvvmCross.Base;
using MvvmCross.Binding.BindingContext;

namespace MvvmCross.Platforms.Android.Binding.Views
{
    /// <summary>
    /// A list row: the inflated template (Content, whose Tag is the row) bound to the row's data.
    /// </summary>
    public interface IMvxListItemView : IMvxBindingContextOwner, IMvxDataConsumer
    {
        View Content { get; set; }

        int TemplateId { get; }
    }
}
