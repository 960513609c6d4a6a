/*
 * Lists the subjects of the selected academic schedule for a management screen, sorted by name,
 * and sends create and edit requests to SubjectInputViewModel. SetItemsByScheduleAsync loads
 * subjects from the repository, then swaps Items and refreshes the empty-list text together on the
 * main thread. OnItemsChanged points the lazily built view source at each new Items collection.
 * Editing is allowed only when Subject.CanBeEditedBy passes, and refused edits go to the view
 * through EditErrorInteraction. When a sync reports changes to academic years or subjects, the
 * list is reloaded.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using System.Windows.Input;
using MvvmCross.Commands;
using MvvmCross.Localization;
using MvvmCross.ViewModels;
using FenleDor.Data;
using FenleDor.Data.Schools;
using FenleDor.Sync;
using FenleDor.UI.Data;
using FenleDor.UI.ViewModels.Base;
using FenleDor.UI.ViewModels.Input;
using FenleDor.Utility;

namespace FenleDor.UI.ViewModels
{
    [Screen("Manage Subjects")]
    public class SubjectsViewModel : ScheduleDependentEntitiesViewModel<Subject>
    {
        private readonly ISubjectRepository _subjectRepository;
        /// <summary>
        /// Edit raises this with a message when the current user may not edit the chosen subject,
        /// and the view subscribes through EditErrorInteraction.
        /// </summary>
        private readonly MvxInteraction<string> _editErrorInteraction = new MvxInteraction<string>();

        // The backing field is returned if not null.
        private CollectionViewSource<Subject> _viewSource;

        /// <summary>
        /// Hides the base ViewSource with a source built once over Items and sorted by Name
        /// ascending. Later Items swaps reach it through OnItemsChanged, so it is never rebuilt.
        /// </summary>
        public new CollectionViewSource<Subject> ViewSource
        {
            get
            {
                return _viewSource ?? (_viewSource =
                    new CollectionViewSource<Subject>(
                        Items,
                        new SortDescription<Subject>(x => x.Name, SortOrder.Ascending)));
            }
        }

        protected override void OnItemsChanged()
        {
            // If the getter has not run yet, there is nothing to update here, and the first access
            // builds the source over the current Items.
            if (_viewSource != null)
            {
                _viewSource.Source = Items;
            }
        }

        private string _lonelyText;
        public string LonelyText
        {
            get { return _lonelyText; }
            private set
            {
                // Skips the notification when the text is unchanged, for example after reloading
                // the same schedule.
                if (String.Equals(_lonelyText, value)) { return; }

                _lonelyText = value;
                RaisePropertyChanged(() => LonelyText);
            }
        }

        private MvxAsyncCommand _newCommand;

        /// <summary>
        /// Gets a command which shows a
        /// new subject view model.
        /// </summary>
        public ICommand NewCommand
        {
            get
            {
                return _newCommand ?? (_newCommand =
                    new MvxAsyncCommand(New));
            }
        }

        private MvxAsyncCommand<Subject> _editCommand;

        /// <summary>
        /// Gets a command which shows an edit
        /// subject view model for the given <see cref="Subject"/>.
        /// </summary>
        public ICommand EditCommand
        {
            get
            {
                return _editCommand ?? (_editCommand =
                    new MvxAsyncCommand<Subject>(Edit));
            }
        }

        /// <summary>
        /// Gets an object which can be used to signal that the user has
        /// tries to edit a subject which is either from their school or
        /// school timetable.
        /// </summary>
        public IMvxInteraction<string> EditErrorInteraction
        {
            get { return _editErrorInteraction; }
        }

        private async Task New()
        {
            // When no schedule is selected, the input view model receives Guid.Empty as the
            // schedule.
            await ShowViewModel<SubjectInputViewModel>(new SubjectInputViewModel.NavObject()
            {
                ScheduleGuid = SelectedSchedule != null ? SelectedSchedule.Guid : Guid.Empty
            });
        }

        private async Task Edit(Subject s)
        {
            // A subject the user may not edit opens no input screen, and the refusal reaches the
            // view through the error interaction instead.
            if (s.CanBeEditedBy(User))
            {
                // Only the subject's Guid is passed, so the input view model works from that
                // identifier alone.
                await ShowViewModel<SubjectInputViewModel>(new SubjectInputViewModel.NavObject()
                {
                    Guid = s.Guid
                });
            }
            else
            {
                _editErrorInteraction.Raise("This subject is from your school and cannot be edited.");
            }
        }

        public SubjectsViewModel(
            IAcademicYearRepository academicYearRepository,
            ISubjectRepository subjectRepository) : base(academicYearRepository)
        {
            _subjectRepository = subjectRepository;
        }

        protected override async Task SetItemsByScheduleAsync(IAcademicSchedule schedule)
        {
            var repoSubjects = await _subjectRepository.GetByScheduleAsync(schedule);
            // Translate async to avoid overlapping SetItemsByScheduleAsync calls causing
            // duplicates.
            var items = repoSubjects.ToObservableCollection();

            // Items and LonelyText are both bound to the view, so they are set together on the
            // main thread after the fetch has finished.
            InvokeOnMainThread(() => {
                Items = items;
                SetLonelyText();
            });
        }

        private void SetLonelyText()
        {
            // Example: if SelectedScheduleText is "Term 1", the text reads "You haven't added any
            // subjects for Term 1 yet.". With no schedule, the {0} placeholder gets the empty
            // string and the text reads "You haven't added any subjects yet.".
            var scheduleText = (SelectedSchedule == null) ? String.Empty : " for " + SelectedScheduleText;
            LonelyText = Catalog.GetString("You haven't added any subjects{0} yet.").WithArgs(scheduleText);
        }

        protected override async void OnSyncCompleted(SyncCompletedEventArgs e)
        {
            // Either flag reloads the list through Invalidate. The base handler runs only after
            // that await completes, and any other sync result goes straight to the base handler.
            if (e.AcademicYearsModified || e.SubjectsModified)
            {
                await this.Invalidate();
            }

            base.OnSyncCompleted(e);
        }
    }
}
