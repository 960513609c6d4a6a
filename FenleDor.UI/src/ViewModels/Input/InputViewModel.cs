/*
 * Drives an add-or-edit screen for one user entity. Init loads a clone of the stored item by Guid,
 * or a default item, then builds a ChangeTracker and works out whether deletion is allowed before
 * setting IsLoaded. Save validates the item, lets subclasses veto or follow up through the saving
 * hooks, writes through the repository, closes the screen and then publishes an Insert or Update
 * message. Cancelling asks before discarding when the tracker reports changes, and deletion runs
 * either directly or after a confirmation dialog. Errors and the write-only ErrorMessage carry
 * validation and failure feedback to the view.
 */
namespace FenleDor.UI.ViewModels.Input
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Task = System.Threading.Tasks.Task;
    using System.Windows.Input;
    using FenleDor.Data;
    using FenleDor.Data.Validation;
    using Diagnostics;
    using Microsoft.Extensions.Logging;
    using MvvmCross;
    using MvvmCross.Commands;
    using MvvmCross.Exceptions;
    using MvvmCross.ViewModels;
    using Services;
    using FenleDor.Messaging;
    using FenleDor.Utility;
    using FenleDor.UI.ViewModels.Base;
    using FenleDor.ObjectModel;
    using Presentation;

    /// <summary>
    /// Subclasses supply ItemTypeName, GetDefaultItemAsync and GetConflictErrorMessage, and may
    /// override the validation, saving, deletion and item-change hooks.
    /// </summary>
    [Screen(NameSetByViewModel = true)]
    public abstract class InputViewModel<T> : BaseViewModel, IInputViewModel, ILoaded
        where T : BaseUserEntity
    {
        /// <summary>
        /// Built in Init from the loaded item; CancelInput prompts only when it reports changes and
        /// closes without asking while it is null.
        /// </summary>
        private ChangeTracker _changeTracker;

        /// <summary>
        /// Kept beside the item field because InputItemHelper.Replace receives both by reference
        /// whenever InputItem is set.
        /// </summary>
        private IDisposable _inputItemSubscription;
        /// <summary>
        /// Holds the result of the last failed validation in Save; a save that passes validation
        /// sets it back to null.
        /// </summary>
        private IDictionary<string, string> _errors;

        private T _inputItem;
        private bool _canDelete;

        private MvxAsyncCommand _saveCommand;
        private MvxAsyncCommand _cancelInputCommand;
        private MvxAsyncCommand _deleteCommand;
        private MvxAsyncCommand _deleteWithConfirmationCommand;

        public abstract string ItemTypeName { get; }

        protected enum SavingInterceptionResult
        {
            Save,
            Cancel
        }

        public abstract Task<T> GetDefaultItemAsync();

        public abstract string GetConflictErrorMessage(IEnumerable<T> conflictingItems);

        public ChangeTracker ChangeTracker
        {
            get => _changeTracker;
            protected set
            {
                if (Equals(_changeTracker, value)) return;
                _changeTracker = value;
                RaisePropertyChanged(() => ChangeTracker);
            }
        }

        public IDictionary<string, string> Errors
        {
            get => _errors;
            protected set
            {
                if (Equals(Errors, value)) return;
                _errors = value;

                // HasErrors is derived from Errors, so it is raised alongside it.
                RaisePropertyChanged(() => HasErrors);
                RaisePropertyChanged(() => Errors);
            }
        }

        /// <summary>
        /// Write-only: each assignment opens a new dismissible dialog with the message, and nothing
        /// is stored.
        /// </summary>
        public string ErrorMessage
        {
            set
            {
                Mvx.IoCProvider.Resolve<IDialogService>().ShowDismissible(
                    "Something you've entered is not quite right",
                    value
                );
            }
        }

        /// <summary>
        /// A null Errors makes the comparison null rather than true, so HasErrors is false both for
        /// null and for an empty dictionary.
        /// </summary>
        public bool HasErrors => Errors?.Count > 0;

        protected IRepository<T> Repo { get; }

        public T InputItem
        {
            get => _inputItem;
            protected set
            {
                // Replace gets both hooks, so subclasses react to item swaps and item property
                // changes through OnInputItemChanged and OnInputItemPropertyChanged rather than by
                // overriding this setter.
                InputItemHelper.Replace(ref _inputItem, ref _inputItemSubscription, value, OnInputItemPropertyChanged, OnInputItemChanged);
                RaisePropertyChanged(() => InputItem);
            }
        }

        public string InputType => this.IsNew ? "New" : "Edit";

        /// <summary>
        /// An item with an empty Guid counts as new: Save inserts it and Delete only closes the
        /// screen.
        /// </summary>
        public bool IsNew => InputItem == null || InputItem.Guid.IsEmpty();
        public bool IsUpdate => !this.IsNew;

        public bool CanDelete
        {
            get => _canDelete;
            set
            {
                if (_canDelete == value) return;

                if (_canDelete != value)
                {
                    _canDelete = value;
                    RaisePropertyChanged(() => CanDelete);

                    _deleteCommand?.RaiseCanExecuteChanged();
                    _deleteWithConfirmationCommand?.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// Commands are created on first access and cached; the delete pair re-query CanDelete
        /// because its setter calls RaiseCanExecuteChanged on them.
        /// </summary>
        public ICommand SaveCommand => _saveCommand ?? (_saveCommand = new MvxAsyncCommand(this.Save));
        public ICommand CancelInputCommand => _cancelInputCommand
                                              ?? (_cancelInputCommand = new MvxAsyncCommand(this.CancelInput));
        public ICommand DeleteCommand => _deleteCommand
                                         ?? (_deleteCommand = new MvxAsyncCommand(this.Delete, () => this.CanDelete));
        public ICommand DeleteWithConfirmationCommand => _deleteWithConfirmationCommand
                                                         ?? (_deleteWithConfirmationCommand = new MvxAsyncCommand(
                                                             this.DeleteWithConfirmation, () => this.CanDelete)
                                                         );

        public virtual async Task Save()
        {
            var item = this.InputItem;

            // With no item there is nothing to save, so the screen just closes.
            if (item == null)
            {
                await NavigationService.Close(this);
                return;
            }

            IDictionary<string, string> errors;

            // On failure the errors are shown and nothing is written or published.
            if (!this.ValidateInputItem(item, out errors))
            {
                this.Errors = errors;
                return;
            }

            this.Errors = null;

            // Chosen before the hooks and the write run, so the published message reflects whether
            // the item was new when Save began.
            var action = this.IsNew ? ItemAction.Insert : ItemAction.Update;

            try
            {
                // A null task from an override counts as Save; only an awaited Cancel stops the
                // save, leaving the screen open with no message.
                var savingResult = OnInputItemSaving(item);

                if (savingResult != null && (await savingResult == SavingInterceptionResult.Cancel))
                    return;

                await this.Repo.AddOrUpdateAsync(item);

                // The default OnInputItemSaved returns null rather than a task, hence the check
                // before awaiting.
                var saved = OnInputItemSaved(item);
                if (saved != null) await saved;
                

                // The close is awaited first, so listeners receive the message only after this
                // screen has closed.
                await NavigationService.Close(this);

                Messenger.Publish(new EntityEventMessage<T>(this, item, action));
            }
            catch (ItemConflictException<T> ex)
            {
                this.ErrorMessage = this.GetConflictErrorMessage(ex.ConflictingItems);
            }
            catch (Exception ex)
            {
                this.ErrorMessage = "Sorry, we couldn't complete that request";
                Mvx.IoCProvider.Resolve<IBugReporter>().Send(ex);
            }
        }

        public async Task CancelInput()
        {
            // Comparing with true treats a missing tracker as having no changes.
            if (this.ChangeTracker?.HasChanges() == true)
            {
                var result = await DialogService.ShowCustomAsync(
                    "Discard changes?",
                    "The changes you've made will be lost.",
                    "Discard",
                    "Cancel"
                );

                // Choosing Cancel keeps the screen open with the edits intact.
                if (!result.ChosePositiveAction)
                {
                    return;
                }
            }

            await NavigationService.Close(this);
        }

        protected virtual async Task Delete()
        {
            // Only a stored item is removed; for a new one the repository holds nothing, so the
            // screen simply closes.
            if (this.InputItem != null && this.IsUpdate)
            {
                await this.Repo.DeleteAsync(this.InputItem);

                // Navigation gets a presentation hint built from the deleted entity and this view
                // model instead of a plain Close, and the Delete message follows.
                await this.NavigationService.ChangePresentation(
                    EntityDeletedPresentationHint.ForEntity(this.InputItem, this)
                );

                Messenger.Publish(new EntityEventMessage<T>(this, this.InputItem, ItemAction.Delete));
            }
            else
            {
                await NavigationService.Close(this);
            }
        }

        protected virtual async Task DeleteWithConfirmation()
        {
            // Tracked before the dialog, so a delete the user then declines is still recorded as a
            // click.
            this.Analytics.TrackEvent(ItemTypeName.ToTitleCase(), "Click", "Delete");

            if ((await DialogService.RequestConfirmationAsync(
                "Delete this {0}?".WithArgs(this.ItemTypeName.ToLower()),
                null,
                ConfirmationType.Delete
            )).DidConfirm)
            {
                await this.Delete();
            }
        }

        /// <summary>
        /// Overrides must assign errors on both paths; the base passes the ValidationContext's own
        /// Errors through on failure and null on success.
        /// </summary>
        protected virtual bool ValidateInputItem(T item, out IDictionary<string, string> errors)
        {
            var validationContext = new ValidationContext(item);

            if (!validationContext.IsValid())
            {
                errors = validationContext.Errors;

                return false;
            }

            errors = null;

            return true;
        }

        /// <summary>
        /// The default lets every save proceed; returning Cancel stops it without any message.
        /// </summary>
        protected virtual Task<SavingInterceptionResult> OnInputItemSaving(T item)
        {
            return Task.FromResult(SavingInterceptionResult.Save);
        }

        protected virtual Task OnInputItemSaved(T item) => null;

        protected InputViewModel()
        {
            // Resolved from the IoC container in the constructor, so a repository for T must be
            // registered before any subclass is created.
            this.Repo = Mvx.IoCProvider.Resolve<IRepository<T>>();
        }

        /// <summary>
        /// Navigation parameter; an empty Guid asks for a new item.
        /// </summary>
        public class NavObject
        {
            public Guid Guid { get; set; }
        }

        /// <summary>
        /// async void, so callers cannot await it; IsLoaded turning true marks the end of loading.
        /// </summary>
        public virtual async void Init(NavObject navObject)
        {
            if (!navObject.Guid.IsEmpty())
            {
                T item = await this.Repo.GetAsync(navObject.Guid);

                if (item != null)
                {
                    // Editing happens on the result of Clone(), which Save later writes back
                    // through the repository.
                    this.InputItem = item.Clone();
                }
            }

            // Also reached when a non-empty Guid found nothing, which falls back to a default
            // item.
            if (this.InputItem == null)
            {
                this.InputItem = await this.GetDefaultItemAsync();
            }

            // Created only after the item is final, so the tracker starts from the loaded or
            // default state.
            this.ChangeTracker = new ChangeTracker(this.InputItem);

            // New items leave CanDelete at its default false, keeping both delete commands
            // disabled.
            if (this.IsUpdate)
            {
                this.CanDelete = await this.GetCanDeleteAsync(this.InputItem);
            }

            this.IsLoaded = true;
        }

        protected virtual Task<bool> GetCanDeleteAsync(T inputItem)
        {
            return Task.FromResult(true);
        }

        protected virtual void OnInputItemChanged(T oldItem, T newItem) { }

        protected virtual void OnInputItemPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) { }

        /// <summary>
        /// When IsLoaded turns true the navigation entry is named from GetTitle; an exception there
        /// is reported and logged, and the notification still goes through.
        /// </summary>
        protected override MvxInpcInterceptionResult InterceptRaisePropertyChanged(System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(this.IsLoaded) && this.IsLoaded)
            {
                try
                {
                    if (this.NavigationEntry != null || ScreenAttribute.Get(this.GetType())?.DoNotTrack != true)
                    {
                        this.NavigationEntry.SetName(this.GetTitle());
                    }
                }
                catch (Exception e2)
                {
                    Mvx.IoCProvider.Resolve<IBugReporter>().Send(e2);
                    Mvx.IoCProvider.Resolve<ILoggerProvider>().CreateLogger(nameof(InputViewModel<T>)).LogError($"Caught exception whilst setting navigation entry's name:\n{e2.ToLongString()}");
                }
            }

            return base.InterceptRaisePropertyChanged(e);
        }

    }
}
