/*
 * Supplies the list adapter for agenda lists. For each bound item it builds an
 * AgendaEntryListItemView from the shared layout inflater, so every data item must be an
 * AgendaEntry.
 */
using System;
using Android.Content;
using Android.Views;
using MvvmCross.Platforms.Android.Binding.Views;
using FenleDor.Droid.Fragments;
using FenleDor.Scheduling;

namespace FenleDor.Droid.Fragments
{
    [Android.Runtime.Preserve(AllMembers = true)]
    public class AgendaEntryAdapter : MvxAdapterWithChangedEvent
    {
        public AgendaEntryAdapter(Context context) : base(context)
        {

        }

        public AgendaEntryAdapter(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        protected override IMvxListItemView CreateBindableView(object dataContext, ViewGroup parent, int templateId)
        {
            // The cast throws if any other item type is bound, and templateId is not used.
            return new AgendaEntryListItemView(Context, BindingContext.LayoutInflaterHolder, (AgendaEntry)dataContext, parent);
        }
    }
}
