/*
 * Shows one subject-dependent entity, loaded by Guid, and gives derived bindings and commands for
 * it. Init stores the navigation object, and StartAsync then reads the extended-colors feature
 * flag, loads the item, closes the view if nothing was found, and resolves a display color.
 * Assigning Item moves the PropertyChanged subscription to the new entity, runs the changing and
 * changed hooks around the store, and refreshes color and schedule bindings. New and Edit go
 * through NewOrEdit, which picks an input view model from the entity type. Delete and same-type
 * entity messages both end with this view closing or reloading.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using FenleDor.Data;
using FenleDor.Data.UI;
using FenleDor.Utility;
using FenleDor.Messaging;
using FenleDor.UI.Presentation;
using FenleDor.UI.ViewModels.Base;
using FenleDor.UI.ViewModels.Input;
using Task = System.Threading.Tasks.Task;

namespace FenleDor.UI.ViewModels.View
{
    public abstract class EntityViewModel<T> : BaseViewModel where T : SubjectDependentEntity
    {
        #region Variables

        private readonly IRepository<T> _repo;
        /// <summary>
        /// Stays behind Color whenever no color has been resolved; ColorOrNull exposes the
        /// unresolved value instead.
        /// </summary>
        private readonly Color _fallbackColor = System.Drawing.Color.FromArgb(28, 141, 118);

        private Color? _color;
        private T _item;
        private bool _canUseExtendedColors;

        private MvxAsyncCommand _newCommand;
        private MvxAsyncCommand _editCommand;
        private MvxAsyncCommand _deleteCommand;
        private MvxAsyncCommand _deleteWithConfirmationCommand;

        private NavObject _navObject;
        #endregion

        #region Properties

        public abstract string Title { get; protected set; }

        public abstract string SubTitle { get; protected set; }

        public virtual Color? Color => _color ?? _fallbackColor;
        public Color? ColorOrNull => _color;

        public T Item
        {
            get => _item;
            // The hooks and the dependent notifications run on every assignment, even when
            // SetProperty finds no change. Unsubscribing first keeps events from the outgoing
            // entity out of OnItemPropertyChanged, and OnItemChanging still sees the old value in
            // _item.
            set
            {
                var oldItem = _item;

                if (_item != null) _item.PropertyChanged -= OnItemPropertyChanged;

                OnItemChanging(oldItem, value);
                SetProperty(ref _item, value);
                if (value != null) value.PropertyChanged += OnItemPropertyChanged;
                OnItemChanged(oldItem, value);

                RaisePropertyChanged(() => Color);
                RaisePropertyChanged(() => ScheduleText);
                RaisePropertyChanged(() => EffectiveSchedule);
            }
        }

        public virtual IAcademicSchedule EffectiveSchedule => Item?.Subject.Schedule;

        public virtual string ScheduleText
        {
            get
            {
                var effectiveSchedule = EffectiveSchedule;

                if (effectiveSchedule == null) return "No year/term";
                // Schedules other than terms use their own ToString; a term is shown as its year,
                // " | ", then its name.
                if (!(effectiveSchedule is AcademicTerm term)) return effectiveSchedule.ToString();

                return $"{term.Year} | {term.Name}";
            }
        }

        public bool CanUseExtendedColors
        {
            get => _canUseExtendedColors;
            private set
            {
                if (_canUseExtendedColors == value) return;

                _canUseExtendedColors = value;
                RaisePropertyChanged(() => CanUseExtendedColors);
            }
        }

        protected IFeatureService FeatureService { get; }
        #endregion

        #region Commands

        /// <summary>
        /// Each command is created on first access and then reused.
        /// </summary>
        public ICommand NewCommand => _newCommand ?? (_newCommand = new MvxAsyncCommand(New));
        public ICommand EditCommand => _editCommand ?? (_editCommand = new MvxAsyncCommand(Edit));
        public ICommand DeleteCommand => _deleteCommand ?? (_deleteCommand = new MvxAsyncCommand(Delete));
        public ICommand DeleteWithConfirmationCommand => _deleteWithConfirmationCommand ??
            (_deleteWithConfirmationCommand = new MvxAsyncCommand(DeleteWithConfirmation));
        #endregion

        protected EntityViewModel(IRepository<T> repo, IFeatureService featureService)
        {
            _repo = repo;
            FeatureService = featureService;
        }

        /// <summary>
        /// Must run before StartAsync, which reads _navObject.Guid.
        /// </summary>
        public void Init(NavObject navObject) => _navObject = navObject;


        #region Start

        protected override async Task<bool> StartAsync()
        {
            await base.StartAsync();

            // Read before the color is resolved, because GetColor passes this flag to UserColors.
            CanUseExtendedColors = await FeatureService.CanUseFeatureAsync(Feature.ExtendedColors);
            Item = await _repo.GetAsync(_navObject.Guid);

            if (Item == null)
            {
                // When no entity matches the Guid, the close is scheduled after a 1 ms delay and
                // runs on the main thread, and false reports that the start did not complete.
                await Task.Delay(1).ContinueWith(_ => InvokeOnMainThread(async () => await NavigationService.Close(this)));
                return false;
            }

            // Item is non-null here, so GetColor returns the subject's color; the fallback covers
            // a null result from an override.
            _color = await GetColor() ?? _fallbackColor;
            RaisePropertyChanged(() => Color);

            return true;
        }
        #endregion

        #region Edit/Delete

        protected async Task New() => await New(null);
        protected async Task New(Subject subject)
        {
            var nav = new SubjectDependentInputViewModel<T>.NavObject();

            // The subject is preselected only when one with a name is given; the parameterless New
            // passes null, so nothing is preselected.
            if (subject?.Name != null)
                nav.SubjectGuid = subject.Guid;

            await NewOrEdit(nav);
        }

        protected async Task Edit()
        {
            if (Item != null)
                await Edit(Item);
        }

        /// <summary>
        /// Only the Guid is passed on, so the input view model loads the entity itself.
        /// </summary>
        protected virtual async Task Edit(T item)
        {
            if (item == null)
                throw new ArgumentNullException(nameof(item));

            await NewOrEdit(new SubjectDependentInputViewModel<T>.NavObject { Guid = item.Guid });
        }

        protected virtual async Task DeleteWithConfirmation()
        {
            var confirmation = await DialogService.RequestConfirmationAsync("Are you sure?", "This action cannot be undone.");

            if (confirmation.DidConfirm)
            {
                await Delete();
            }
        }

        protected virtual async Task Delete()
        {
            // Captured before Item is cleared so the presentation hint and the message still carry
            // the deleted entity. Clearing Item first also makes this instance ignore its own
            // Delete message in OnMessageAsync.
            var deleted = Item;

            await _repo.DeleteAsync(deleted);
            this.Item = null;

            await NavigationService.ChangePresentation(EntityDeletedPresentationHint.ForEntity(deleted, this));

            Messenger.Publish(new EntityEventMessage<T>(this, deleted, ItemAction.Delete));
        }

        /// <summary>
        /// Null when there is no item; otherwise the subject's stored color is mapped through
        /// UserColors, with the extended palette only if the feature is available.
        /// </summary>
        protected virtual Task<Color?> GetColor() =>
            Task.FromResult(Item != null ? UserColors.GetColor(this.Item.Subject.Color, this.CanUseExtendedColors).Color : (Color?)null);
        #endregion

        #region Events & Message

        protected virtual void OnItemChanging(T oldItem, T newItem) { }
        protected virtual void OnItemChanged(T oldItem, T newItem) { }
        protected virtual void OnItemPropertyChanged(object sender, PropertyChangedEventArgs e) { }

        private async Task NewOrEdit(SubjectDependentInputViewModel<T>.NavObject navObject)
        {
            Type viewModelType;

            // Only Class, Task and Exam are mapped; any other T throws when a command is run, not
            // at construction.
            if (typeof(T) == typeof(Class))
            {
                viewModelType = typeof(ClassInputViewModel);
            }
            else if (typeof(T) == typeof(FenleDor.Data.Task))
            {
                viewModelType = typeof(TaskInputViewModel);
            }
            else if (typeof(T) == typeof(Exam))
            {
                viewModelType = typeof(ExamInputViewModel);
            }
            else
                throw new NotSupportedException("Given type is not yet supported, you have some work to do!");

            await NavigationService.Navigate(viewModelType, navObject);
        }
        #endregion

        protected override void SubscribeToMessages(IMvxMessenger messenger)
        {
            base.SubscribeToMessages(messenger);

            // Handlers run on the main thread, so bound properties change there.
            On<EntityEventMessage<T>>(OnMessage, Thread.MainThread);
        }

        private async void OnMessage(EntityEventMessage<T> message) => await OnMessageAsync(message);

        protected virtual async Task OnMessageAsync(EntityEventMessage<T> message)
        {
            // Messages for other entities, and messages that arrive while no item is loaded, are
            // ignored.
            if (message.Entity == null || Item == null) return;

            if (message.Entity.Guid == Item.Guid)
            {
                if (message.Action == ItemAction.Delete)
                {
                    await NavigationService.Close(this);
                }
                else if (message.Action == ItemAction.Update)
                {
                    // The same instance already reports its changes through PropertyChanged, so no
                    // reload is needed.
                    if (ReferenceEquals(message.Entity, Item)) return;

                    // Setting the field directly makes the following assignment act like a first
                    // load: the setter sees null as the old item.
                    _item = null;
                    Item = await _repo.GetAsync(message.Entity.Guid);
                    // Recomputed because the subject's color may have changed; Color still falls
                    // back when this is null.
                    _color = await GetColor();
                    RaisePropertyChanged(() => Color);
                }
            }
        }

        public class NavObject
        {
            public Guid Guid { get; set; }
        }
    }
}
