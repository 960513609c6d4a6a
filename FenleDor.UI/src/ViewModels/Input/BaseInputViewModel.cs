/*
 * Base for screens that create or edit one database row of type T. Init runs InitImpl, which loads
 * the row named by the NavObject Guid or builds a default one, then completes a
 * TaskCompletionSource. StartAsync waits on that task before it decides CanDelete, so the item is
 * in place before delete permission is checked. Save validates the item and then hands it to
 * SaveImpl, and the delete commands lead to Delete, optionally after a confirmation dialog.
 * Subclasses supply loading, defaults, saving and deleting, and can react to item changes through
 * two virtual hooks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using System.Windows.Input;
using Microsoft.Extensions.Logging;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Exceptions;
using MvvmCross.ViewModels;
using FenleDor.Data;
using FenleDor.Data.Validation;
using FenleDor.Diagnostics;
using FenleDor.UI.Services;
using FenleDor.UI.ViewModels.Base;

namespace FenleDor.UI.ViewModels.Input
{
    [Screen(NameSetByViewModel = true)]
    public abstract class BaseInputViewModel<T> : BaseViewModel, IInputViewModel, ILoaded where T : class, IDbRow, INotifyPropertyChanged
    {
        /// <summary>
        /// Completed exactly once by InitImpl with the resulting input item; StartAsync awaits it.
        /// SetResult cannot be called twice, so InitImpl must run only once per instance.
        /// </summary>
        private readonly TaskCompletionSource<T> _initTaskCompletionSource = new TaskCompletionSource<T>();

        /// <summary>
        /// Subscription tied to the current input item; it is swapped together with _inputItem
        /// whenever the item is replaced.
        /// </summary>
        private IDisposable _inputItemSubscription;

        #region Fields
        private IDictionary<string, string> _errors;

        private T _inputItem;

        private bool _canDelete;

        private MvxAsyncCommand _saveCommand, _cancelInputCommand, _deleteCommand, _deleteWithConfirmationCommand;
        #endregion

        #region Properties
        public abstract string ItemTypeName { get; }

        public IDictionary<string, string> Errors
        {
            get { return _errors; }
            // Compares by reference via Equals, so assigning the same dictionary again raises
            // nothing. HasErrors is notified first because it is derived from this value.
            protected set
            {
                if (Equals(Errors, value)) return;

                _errors = value;
                RaisePropertyChanged(() => HasErrors);
                RaisePropertyChanged(() => Errors);
            }
        }

        /// <summary>
        /// Set-only: every assignment resolves the dialog service and shows a dismissible dialog
        /// with the given text, even if the text repeats.
        /// </summary>
        public string ErrorMessage
        {
            set
            {
                Mvx
                    .IoCProvider
                    .Resolve<IDialogService>()
                    .ShowDismissible("Something you've entered is not quite right", value);
            }
        }

        public bool HasErrors
        {
            get
            {
                // True only for a non-null dictionary with at least one entry; Save sets Errors to
                // null after a successful validation.
                return this.Errors != null && Errors.Any();
            }
        }

        /// <summary>
        /// Gets an item when empty or with the Guid of the nav target item.
        /// <see cref="InitImpl"/> is invoked from <see cref="Init"/>, thus
        /// setting this value by that point is necessary.
        /// </summary>
        public T InputItem
        {
            get => _inputItem;
            private set
            {
                // Replaces the backing field and its subscription in one call, passing both
                // virtual hooks to the helper; the InputItem notification is raised only after the
                // swap.
                InputItemHelper.Replace(ref _inputItem, ref _inputItemSubscription, value, OnInputItemPropertyChanged, OnInputItemChanged);
                RaisePropertyChanged(() => InputItem);
            }
        }

        public string InputType => IsNew ? "New" : "Edit";

        /// <summary>
        /// An item counts as new when it is missing or its Guid is empty, so a loaded item with a
        /// real Guid makes this an edit.
        /// </summary>
        public bool IsNew => this.InputItem == null || this.InputItem.Guid.IsEmpty();

        public bool IsUpdate => !IsNew;

        public bool CanDelete
        {
            get
            {
                return _canDelete;
            }
            // Besides notifying bindings, this re-evaluates the CanExecute of whichever delete
            // commands have been created, because both use CanDelete as their predicate.
            set
            {
                if (_canDelete == value) return;

                if (_canDelete != value)
                {
                    _canDelete = value;
                    this.RaisePropertyChanged(() => CanDelete);
                    _deleteCommand?.RaiseCanExecuteChanged();
                    _deleteWithConfirmationCommand?.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// Commands are created lazily on first access and then reused.
        /// </summary>
        public ICommand SaveCommand => _saveCommand ?? (_saveCommand = new MvxAsyncCommand(Save));

        public ICommand CancelInputCommand => _cancelInputCommand ?? (_cancelInputCommand = new MvxAsyncCommand(CancelInput));

        /// <summary>
        /// Delete runs directly with no prompt; DeleteWithConfirmationCommand asks the user first.
        /// Both are disabled while CanDelete is false.
        /// </summary>
        public ICommand DeleteCommand => _deleteCommand ?? (_deleteCommand = new MvxAsyncCommand(Delete, () => CanDelete));

        public ICommand DeleteWithConfirmationCommand => _deleteWithConfirmationCommand ?? (_deleteWithConfirmationCommand = new MvxAsyncCommand(DeleteWithConfirmation, () => CanDelete));
        #endregion
        #region Methods
        protected virtual async Task Save()
        {
            T item = this.InputItem;

            // With no item there is nothing to validate, so the screen simply closes.
            if (item == null)
            {
                await NavigationService.Close(this);
                return;
            }

            IDictionary<string, string> errors;

            // On failure the returned errors are published through Errors and SaveImpl is not
            // called. An override may return false with errors set to null, which leaves HasErrors
            // false.
            if (!ValidateInputItem(item, out errors))
            {
                this.Errors = errors;
                return;
            }

            // Earlier errors are cleared before saving. Closing the screen after a successful save
            // is left to SaveImpl.
            this.Errors = null;
            await SaveImpl(item);
        }

        protected abstract Task SaveImpl(T item);

        protected virtual async Task CancelInput()
        {
            await NavigationService.Close(this);
        }

        protected virtual async Task DeleteWithConfirmation()
        {
            // ToTitleCase for analytics readability
            this.Analytics.TrackEvent(this.ItemTypeName.ToTitleCase(), "Click", "Delete");

            // The item name is lower-cased for the prompt, e.g. "Holiday" gives "Delete this
            // holiday?". The analytics event above is sent whether or not the user confirms.
            var confirmation = await this.DialogService.RequestConfirmationAsync("Delete this {0}?".WithArgs(this.ItemTypeName.ToLower()), null, ConfirmationType.Delete);

            if (confirmation.DidConfirm)
            {
                await Delete();
            }
        }

        protected abstract Task Delete();

        /// <summary>
        /// Override point for adding context to validation; by default it validates only the item
        /// itself.
        /// </summary>
        protected virtual ValidationContext GetValidationContext(T item)
        {
            return new ValidationContext(item);
        }

        /// <summary>
        /// Validates the new entry.
        /// </summary>
        protected virtual bool ValidateInputItem(T item, out IDictionary<string, string> errors)
        {
            var validationContext = GetValidationContext(item);

            if (!validationContext.IsValid())
            {
                errors = validationContext.Errors;
                return false;
            }

            errors = null;
            return true;
        }

        /// <summary>
        /// Async void, so exceptions from InitImpl are not returned to the caller. StartAsync
        /// depends on this having run, because it waits for the completion source.
        /// </summary>
        public async void Init(NavObject navObject)
        {
            await InitImpl(navObject);
        }

        protected virtual async Task InitImpl(NavObject navObject)
        {
            // An empty Guid means a new item is wanted, so nothing is fetched.
            if (!navObject.Guid.IsEmpty())
            {
                this.InputItem = (await GetItemAsync(navObject.Guid)).Clone();
            }

            // Covers both the new-item case and a Guid lookup that yields no item.
            if (this.InputItem == null)
            {
                this.InputItem = await GetDefaultItemAsync();
            }
            // Releases StartAsync, which is waiting on this task.
            _initTaskCompletionSource.SetResult(this.InputItem);
        }

        protected abstract Task<T> GetItemAsync(Guid guid);

        protected override async Task<bool> StartAsync()
        {
            await base.StartAsync();
            // Blocks until InitImpl has set InputItem, so IsNew and GetCanDeleteAsync see the
            // final item.
            await _initTaskCompletionSource.Task;

            // New items can never be deleted, and for them GetCanDeleteAsync is not consulted.
            var canDelete = !this.IsNew;

            if (canDelete)
            {
                canDelete = await this.GetCanDeleteAsync(this.InputItem);
            }

            this.CanDelete = canDelete;

            return true;
        }

        /// <summary>
        /// Default allows deletion of any existing item.
        /// </summary>
        protected virtual Task<bool> GetCanDeleteAsync(T inputItem)
        {
            return Task.FromResult(true);
        }

        protected abstract Task<T> GetDefaultItemAsync();

        /// <summary>
        /// Both hooks are empty here; subclasses override them and call the base first.
        /// </summary>
        protected virtual void OnInputItemChanged(T oldItem, T newItem) {}

        protected virtual void OnInputItemPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
        }

        protected override MvxInpcInterceptionResult InterceptRaisePropertyChanged(System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(IsLoaded) && IsLoaded) // Set navigation entry title
            {
                try
                {
                    // The screen attribute is only looked up when there is no navigation entry;
                    // when an entry exists the title is always set.
                    var screenAttribute = this.NavigationEntry == null
                        ? ScreenAttribute.Get(this.GetType())
                        : null;

                    if (screenAttribute == null || !screenAttribute.DoNotTrack)
                    {
                        this.NavigationEntry.SetName(ViewModelHelpers.GetTitle(this));
                    }
                }
                catch (Exception ex)
                {
                    // Any failure while setting the title is reported and logged rather than
                    // propagated, so the property change still reaches the base below.
                    Mvx.IoCProvider.Resolve<IBugReporter>().Send(ex);
                    Mvx.IoCProvider.Resolve<ILoggerProvider>().CreateLogger("BaseInputViewModel")
                        .LogError("Caught exception whilst setting navigation entry's name:\n" + ex.ToLongString());
                }
            }

            return base.InterceptRaisePropertyChanged(e);
        }
        #endregion

        /// <summary>
        /// Navigation parameter: Guid selects the row to edit (empty for new), and YearGuid names
        /// an academic year for subclasses that need one.
        /// </summary>
        public class NavObject
        {
            public Guid Guid { get; set; }

            public Guid YearGuid { get; set; }
        }
    }
}
