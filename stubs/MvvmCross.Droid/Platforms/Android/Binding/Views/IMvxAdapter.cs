// Stand-in for MvvmCross's IMvxAdapter, written for this project.
using System.Collections;
using Android.Widget;

namespace MvvmCross.Platforms.Android.Binding.Views
{
    public interface IMvxAdapter : IListAdapter
    {
        IEnumerable ItemsSource { get; set; }

        int ItemTemplateId { get; set; }

        object GetRawItem(int position);

        /// <summary>
        /// The index of the item in ItemsSource, or -1.
        /// </summary>
        int GetPosition(object value);
    }
}
