// Stand-in for MvvmCross's MvxListView, written for this project.
using System;
using System.Collections;
using System.Windows.Input;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace MvvmCross.Platforms.Android.Binding.Views
{
    /// <summary>
    /// A ListView whose rows come from a bindable ItemsSource through an MvxAdapter, each row made
    /// from the MvxItemTemplate layout; a tapped row runs the ItemClick command with its item.
    /// </summary>
    [Register("mvvmcross.platforms.android.binding.views.MvxListView")]
    public class MvxListView : ListView
    {
        public MvxListView(Context context, IAttributeSet attrs)
            : this(context, attrs, new MvxAdapter(context))
        {
        }

        public MvxListView(Context context, IAttributeSet attrs, IMvxAdapter adapter)
            : base(context, attrs)
        {
            adapter.ItemTemplateId = MvxAttributeHelpers.ReadListItemTemplateId(context, attrs);
            Adapter = adapter;
            base.ItemClick += (s, e) => ExecuteCommandOnItem(ItemClick, e.Position);
        }

        protected MvxListView(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public IEnumerable ItemsSource
        {
            get => ((IMvxAdapter)Adapter).ItemsSource;
            set => ((IMvxAdapter)Adapter).ItemsSource = value;
        }

        public int ItemTemplateId
        {
            get => ((IMvxAdapter)Adapter).ItemTemplateId;
            set => ((IMvxAdapter)Adapter).ItemTemplateId = value;
        }

        public new ICommand ItemClick { get; set; }

        protected virtual void ExecuteCommandOnItem(ICommand command, int position)
        {
            var item = ((IMvxAdapter)Adapter).GetRawItem(position);
            if (item != null && command?.CanExecute(item) == true)
                command.Execute(item);
        }
    }
}
