// Stand-in for MvvmCross's MvxSpinner, written for this project.
using System;
using System.Collections;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace MvvmCross.Platforms.Android.Binding.Views
{
    /// <summary>
    /// A Spinner over a bindable ItemsSource (rows from the MvxItemTemplate layout, else plain
    /// text) whose SelectedItem binds two-way: a selection raises SelectedItemChanged.
    /// </summary>
    [Register("mvvmcross.platforms.android.binding.views.MvxSpinner")]
    public class MvxSpinner : Spinner
    {
        public MvxSpinner(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            Adapter = new MvxAdapter(context) { ItemTemplateId = MvxAttributeHelpers.ReadListItemTemplateId(context, attrs) };
        }

        protected MvxSpinner(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public event EventHandler SelectedItemChanged;

        private IMvxAdapter MvxAdapter => (IMvxAdapter)Adapter;

        public IEnumerable ItemsSource
        {
            get => MvxAdapter.ItemsSource;
            set => MvxAdapter.ItemsSource = value;
        }

        /// <summary>
        /// The item at the selected position; an item not in ItemsSource selects nothing.
        /// </summary>
        public object SelectedItem
        {
            get => SelectedItemPosition < 0 ? null : MvxAdapter.GetRawItem(SelectedItemPosition);
            set => SetSelection(MvxAdapter.GetPosition(value));
        }

        public override void SetSelection(int position)
        {
            base.SetSelection(position);
            SelectedItemChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
