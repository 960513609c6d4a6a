using MvvmCross.Platforms.Android.Binding.BindingContext;
using FenleDor.UI.Data;
using FenleDor.UI.ViewModels;

namespace FenleDor.Droid.Widgets
{
    /// <summary>
    /// Exams grouped by date, by default with the groupings of the bound <see cref="ExamsViewModel"/>.
    /// </summary>
    public class GroupedExamsRecyclerAdapter : GroupedRecyclerAdapterBase<ExamGrouping>
    {
        public GroupedExamsRecyclerAdapter(IMvxAndroidBindingContext bindingContext) : base(bindingContext)
        {
        }

        protected override ExamGrouping GetGrouping(int position)
        {
            return ((ExamsViewModel)BindingContext.DataContext).GetGrouping(position);
        }
    }
}
