using MvvmCross.Platforms.Android.Binding.BindingContext;
using FenleDor.UI.Data;

namespace FenleDor.Droid.Widgets
{
    /// <summary>
    /// Tasks grouped by when they are due; the screen says where the groupings come from.
    /// </summary>
    public abstract class GroupedTasksRecyclerAdapter : GroupedRecyclerAdapterBase<TaskGrouping>
    {
        protected GroupedTasksRecyclerAdapter(IMvxAndroidBindingContext bindingContext) : base(bindingContext)
        {
        }
    }
}
