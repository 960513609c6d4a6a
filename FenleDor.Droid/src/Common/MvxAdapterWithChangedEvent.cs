/*
 * Extends MvxAdapter with a DataSetChanged event that fires after each data set notification. Both
 * NotifyDataSetChanged overloads go through the argument version, so listeners see every change.
 */
using System;
using System.Collections.Specialized;
using Android.Content;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.Views;
using Cirrious.MvvmCross.Binding.ExtensionMethods;

namespace FenleDor.Droid.Common
{
    public class MvxAdapterWithChangedEvent :
        MvxAdapter,
        IMvxAdapterWithChangedEvent
    {
        public MvxAdapterWithChangedEvent(Context context) : base(context) { }

        public MvxAdapterWithChangedEvent(Context context, IMvxAndroidBindingContext bindingContext) : base(context, bindingContext) { }

        public event EventHandler<NotifyCollectionChangedEventArgs> DataSetChanged;

        public override void NotifyDataSetChanged()
        {
            // A plain notify is sent on as a Reset change so the event still fires.
            this.NotifyDataSetChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        public override void NotifyDataSetChanged(NotifyCollectionChangedEventArgs e)
        {
            // The base runs first, so listeners see the adapter already updated.
            base.NotifyDataSetChanged(e);

            if (DataSetChanged == null) return;

            this.DataSetChanged(this, e);
        }
    }
}
