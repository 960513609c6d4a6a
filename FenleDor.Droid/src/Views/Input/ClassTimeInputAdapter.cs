/*
 * List adapter for a class's times. Each row is a ClassTimeListItemView that passes its ClassTime
 * to the shared delete command when its delete button is tapped. Each row refreshes its occurrence
 * text when the time's week or days change. Each row holds a weak subscription to its current data
 * context's property changes. The subscription is swapped whenever the binding context changes and
 * is disposed with the row.
 */
using System;
using System.ComponentModel;
using Android.Content;
using AndroidX.Core.Content;
using AndroidX.Core.Graphics.Drawable;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MvvmCross.Base;
using MvvmCross.Platforms.Android.Binding.Views;
using MvvmCross.WeakSubscription;
using FenleDor.Data;
using FenleDor.Droid.Widgets;
using System.Windows.Input;

namespace FenleDor.Droid.Views.Input
{
    public class ClassTimeInputAdapter : MvxAdapterWithChangedEvent
    {
        public ICommand DeleteCommand { get; set; }

        public ClassTimeInputAdapter(Context context)
            : base(context)
        {
        }

        protected ClassTimeInputAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        protected override IMvxListItemView CreateBindableView(object dataContext, ViewGroup parent, int templateId)
        {
            // The adapter's DeleteCommand is copied into each row when it is made, so changing it
            // later does not reach rows already created.
            return new ClassTimeListItemView(this.Context, this.BindingContext.LayoutInflaterHolder, dataContext, parent,
                templateId) { DeleteCommand = DeleteCommand };
        }

        private class ClassTimeListItemView : MvxListItemView
        {
            private IDisposable _subscription;
            private readonly ClassTimeOccurrenceTextView _occurrenceTextView;

            public ICommand DeleteCommand { get; set; }

            public ClassTimeListItemView(
                Context context,
                IMvxLayoutInflaterHolder layoutInflater,
                object dataContext,
                ViewGroup parent,
                int templateId) : base(context, layoutInflater, dataContext, parent, templateId)
            {
                _occurrenceTextView = this.Content.FindViewById<ClassTimeOccurrenceTextView>(Resource.Id.classTimeOccurrence);

                this.BindingContext.DataContextChanged += (s, e) => this.OnDataContextChanged();

                // A data context given at construction raises no change event, so the subscription
                // is made here for it.
                if (this.DataContext != null)
                {
                    this.OnDataContextChanged();
                }

                // The drawable is wrapped before tinting so the tint list also applies through the
                // compat path on older platforms.
                var deleteIcon = DrawableCompat.Wrap(ContextCompat.GetDrawable(this.Content.Context, Resource.Drawable.delete));
                var deleteIconTint = ContextCompat.GetColorStateList(this.Content.Context, Resource.Color.secondary_text_default_material_light);
                DrawableCompat.SetTintList(deleteIcon, deleteIconTint);
                var deleteImageView = this.Content.FindViewById<ImageButton>(Resource.Id.deleteImageView);
                deleteImageView.SetImageDrawable(deleteIcon);

                deleteImageView.Click += (s, e) =>
                {
                    // The row's current data context is passed, so a row rebound to another item
                    // deletes the item it now shows.
                    this.DeleteCommand?.Execute(this.DataContext);
                };
            }

            private void OnDataContextChanged()
            {
                // The cast expects each item to be a ClassTime; a null context leaves no
                // subscription.
                var newDataContext = (ClassTime) ((IMvxDataConsumer)this.BindingContext).DataContext;

                // The old subscription is disposed first, so a rebound row stops following its
                // previous item.
                _subscription?.Dispose();
                _subscription = newDataContext?.WeakSubscribe(DataContextOnPropertyChanged);
            }

            private void DataContextOnPropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                // Only these three properties change the occurrence text; other property changes
                // are ignored.
                if (e.PropertyName.In(nameof(ClassTime.RotationWeek), nameof(ClassTime.Days), nameof(ClassTime.RotationDays)))
                {
                    _occurrenceTextView?.NotifyValueChanged();
                }
            }

            protected override void Dispose(bool disposing)
            {
                // Released only on an explicit dispose, and set to null so a second call does
                // nothing.
                if (disposing && _subscription != null)
                {
                    _subscription.Dispose();
                    _subscription = null;
                }

                base.Dispose(disposing);
            }
        }
    }
}
