using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace FenleDor.Droid.Widgets
{
    /// <summary>
    /// The rows of the schedule's class list, in the class row layout unless the list names
    /// another template.
    /// </summary>
    public class ClassAdapter : MvxRecyclerAdapter
    {
        public ClassAdapter(IMvxAndroidBindingContext bindingContext) : base(bindingContext)
        {
            ItemTemplateId = Resource.Layout.item_class;
        }
    }
}
