/*
 * A button that lets the user pick an academic year or term from a dialog and shows the choice as
 * its own text, with subclasses deciding what that text is. The host Context must be an
 * AppCompatActivity, because the dialog fragment is shown through its SupportFragmentManager. A
 * click builds an AcademicSchedulePickerDialogFragment with this view as its listener, and the
 * dialog reports back through OnScheduleSet, which stores the choice and raises
 * SelectedItemChanged. Changing SelectedItem or ItemsSource, or changing the items inside the
 * collection, routes through SetButtonText to the subclass's SetButtonTextImpl.
 */
using System;
using System.Collections.ObjectModel;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using AndroidX.AppCompat.App;
using FenleDor.Data;
using FenleDor.Droid.Common;
using FenleDor.Droid.Fragments.Dialogs;
using MvvmCross.WeakSubscription;

namespace FenleDor.Droid.Widgets
{
    [Register("fenledor.droid.widgets.AcademicScheduleSelector")]
    public abstract class AcademicScheduleSelector : Button, IListPicker, AcademicSchedulePickerDialogFragment.IOnScheduleSetListener
    {
        /// <summary>
        /// Set once in Initialize and used by ShowDialog for its SupportFragmentManager.
        /// </summary>
        private AppCompatActivity _activity;

        #region Values

        private IAcademicSchedule _selectedItem;
        private ObservableCollection<AcademicYear> _itemsSource;
        /// <summary>
        /// Kept so the subscription on the current collection can be disposed when ItemsSource is
        /// assigned again.
        /// </summary>
        private MvxNotifyCollectionChangedEventSubscription _itemsSourceSubscription;

        #endregion

        #region Events

        public event EventHandler SelectedItemChanged;

        #endregion

        #region Interface Implementation

        /// <summary>
        /// These explicit members cast, so a non-null value of another type throws
        /// InvalidCastException, while null passes through.
        /// </summary>
        object IListPicker.SelectedItem
        {
            get { return SelectedItem; }
            set
            {
                SelectedItem = (IAcademicSchedule)value;
            }
        }

        System.Collections.IEnumerable IListPicker.ItemsSource
        {
            get { return ItemsSource; }
            set
            {
                ItemsSource = (ObservableCollection<AcademicYear>)value;
            }
        }

        public IAcademicSchedule SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                // Interfaces cannot overload operators, so this is reference equality, and
                // assigning the same instance again does not refresh the text.
                if (_selectedItem != value)
                {
                    _selectedItem = value;
                    this.SetButtonText();
                }
            }
        }

        public ObservableCollection<AcademicYear> ItemsSource
        {
            get { return _itemsSource; }
            set
            {
                // The old subscription is disposed on every assignment, even of the same
                // collection, and one is then re-created for any non-null value, so at most one
                // stays live; assigning null leaves none.
                _itemsSourceSubscription?.Dispose();

                if (_itemsSource != value)
                {
                    _itemsSource = value;
                    this.SetButtonText();
                }

                if (_itemsSource != null)
                {
                    _itemsSourceSubscription = _itemsSource.WeakSubscribe(ItemsSourceOnCollectionChanged);
                }
            }
        }

        #endregion

        #region Abstract Properties / Methods

        /// <summary>
        /// Passed to the dialog as its explanatory text.
        /// </summary>
        protected abstract string HelpText { get; }

        /// <summary>
        /// Called only through SetButtonText, which may skip it.
        /// </summary>
        protected abstract void SetButtonTextImpl();

        #endregion

        #region Constructors

        /// <summary>
        /// Every constructor, including this JNI one, runs Initialize and so enforces the activity
        /// requirement.
        /// </summary>
        protected AcademicScheduleSelector(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            this.Initialize();
        }

        public AcademicScheduleSelector(Context context) : base(context)
        {
            this.Initialize();
        }

        public AcademicScheduleSelector(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            this.Initialize();
        }

        public AcademicScheduleSelector(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            this.Initialize();
        }

        /// <summary>
        /// Throws when the Context is not an AppCompatActivity, so such a view fails as it is
        /// created rather than on its first click.
        /// </summary>
        private void Initialize()
        {
            this._activity = this.Context as AppCompatActivity;

            if (this._activity == null)
            {
                throw new Exception(nameof(AcademicScheduleSelector) + " can only be used on activities which inherit from " + nameof(AppCompatActivity) + ".");
            }

            this.Click += this.OnClick;
        }

        /// <summary>
        /// Any change to the collection refreshes the text, because subclasses may base it on the
        /// items, as the list filter does with Count.
        /// </summary>
        private void ItemsSourceOnCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            this.SetButtonText();
        }

        #endregion

        #region OnClick

        private void OnClick(object sender, EventArgs e)
        {
            this.ShowDialog();
        }

        #endregion

        #region Dialog

        /// <summary>
        /// Public, so callers can open the picker without a click.
        /// </summary>
        public void ShowDialog()
        {
            var dialog = this.GetDialogToShow();

            dialog.Show(this._activity.SupportFragmentManager, "AcademicScheduleSelector");
        }

        /// <summary>
        /// A new fragment is built on each call from the current items, selection and help text.
        /// </summary>
        protected AcademicSchedulePickerDialogFragment GetDialogToShow()
        {
            return new AcademicSchedulePickerDialogFragment(
                this.Context,
                this,
                this.ItemsSource,
                this.SelectedItem,
                this.HelpText
            );
        }

        /// <summary>
        /// The selection is stored before the event fires, so handlers read the new value; the text
        /// is then refreshed again even when the same item was picked.
        /// </summary>
        public void OnScheduleSet(IAcademicSchedule schedule)
        {
            this.SelectedItem = schedule;

            SelectedItemChanged?.Invoke(this, EventArgs.Empty);
            this.SetButtonText();
        }

        #endregion

        #region Functions

        /// <summary>
        /// When IsInMonoLimbo returns true, the text is left unchanged.
        /// </summary>
        private void SetButtonText()
        {
            if (this.IsInMonoLimbo())
            {
                return;
            }

            this.SetButtonTextImpl();
        }

        #endregion
    }
}
