/*
 * Backs the form for creating or editing a subject. Init checks the extended-colour feature and
 * fills Colors, then loads the subject for the passed guid or builds a new one with a random
 * colour. The picked colour and the stored identifier stay in step both ways: SelectedColor writes
 * the identifier to the item, and a colour change on the item re-selects it. Every change of
 * SelectedSchedule is copied onto the item's year and term fields in
 * InterceptRaisePropertyChanged. Deleting asks for confirmation first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross;
using MvvmCross.ViewModels;
using FenleDor.Data;
using FenleDor.Data.UI;
using FenleDor.UI.Helpers;
using FenleDor.UI.Services;
using FenleDor.Utility;
using Task = System.Threading.Tasks.Task;

namespace FenleDor.UI.ViewModels.Input
{
	public partial class SubjectInputViewModel : SchedulableInputViewModel<Subject>
	{
		private readonly ISubjectRepository _subjectRepository;
		private readonly IFeatureService _featureService;
		/// <summary>
		/// Set at the start of Init and read again by GetDefaultItemAsync, so both draw from the
		/// same colour set.
		/// </summary>
		private bool _canUseExtendedColors;

        public override string ItemTypeName => "Subject";

        public IEnumerable<UserColor> Colors
        {
            get { return _colors; }
            private set
            {
                if (Equals(Colors, value)) return;
                _colors = value;
                RaisePropertyChanged(() => Colors);
            }
        }

	    public UserColor SelectedColor
	    {
            get { return _selectedColor; }
	        set
	        {
	            // Writes to the item only when the identifier differs. A colour change on the item
	            // calls SetSelectedColor and so this setter again, and this check stops that round
	            // trip from repeating.
	            if (SetProperty(ref _selectedColor, value) && value != null && InputItem != null && value.Identifier != InputItem.Color)
	            {
	                InputItem.Color = value.Identifier;
	            }
	        }
	    }

	    private void SetSelectedColor()
	    {
            var color = !string.IsNullOrEmpty(InputItem?.Color) ? UserColors.NormalizeColorIdentifier(InputItem.Color) : null;

            SelectedColor = color != null ? Colors.FirstOrDefault(x => x.Identifier == color) : null;

            // When the stored colour is empty or not in Colors, the first colour is shown. The
            // field is set directly so the setter doesn't write that choice back, and the item's
            // stored colour stays as it was.
            if (SelectedColor == null)
            {
                SetProperty(ref _selectedColor, Colors.FirstOrDefault(), nameof(SelectedColor));
            }
        }

	    public string SelectedScheduleHelpText
	    {
	        get
	        {
                if (SelectedSchedule != null)
                {
                    // D is the current culture's long date pattern.
                    return $"In timetable from {SelectedSchedule.StartDate:D} - {SelectedSchedule.EndDate:D}";
                }
                else
                {
                    return "In timetable indefinitely";
                }
	        }
	    }

	    private bool _showAdvanced;
	    public bool ShowAdvanced
	    {
	        get { return _showAdvanced; }
	        private set
	        {
	            if (_showAdvanced == value) return;

	            _showAdvanced = value;

	            RaisePropertyChanged(() => ShowAdvanced);
	        }
	    }

	    private ICommand _showAdvancedCommand;
	    public ICommand ShowAdvancedCommand
	    {
	        // The command only ever turns the section on; OnInputItemChanged is the only place
	        // here that turns it off, when the new item has no schedule.
	        get { return Command.Create(ref _showAdvancedCommand, () => { ShowAdvanced = true; }); }
	    }

        public SubjectInputViewModel(IFeatureService featureService, ISubjectRepository subjectRepository)
        {
            _featureService = featureService;
            _subjectRepository = subjectRepository;
        }

		protected override async Task DeleteWithConfirmation()
		{
			this.Analytics.TrackEvent(ItemTypeName.ToTitleCase(), "Click", "Delete");

		    var response = await DialogService.RequestConfirmationAsync(
				"Delete this {0}?".WithArgs(ItemTypeName.ToLower()),
				"This subject and all associated classes, tasks and exams will be deleted.",
				ConfirmationType.Delete);

		    if (response.DidConfirm)
		    {
                await Delete();
		    }
		}

	    /// <summary>
	    /// Navigation calls every Init; this one does nothing, so only the one below loads the item.
	    /// </summary>
	    public override void Init(InputViewModel<Subject>.NavObject navObject) { }

	    public override async void Init(NavObject navObject)
	    {
	        // Comes first because Colors and the default colour both depend on it, and
	        // SetSelectedColor below searches Colors.
	        _canUseExtendedColors = await _featureService.CanUseFeatureAsync(Feature.SubjectExtendedColors);
	        Colors = UserColors.GetColors(_canUseExtendedColors);

            if (!navObject.Guid.IsEmpty())
            {
                InputItem = (await Repo.GetAsync(navObject.Guid))?.Clone();
            }

            if (InputItem != null)
            {
                CanDelete = await GetCanDeleteAsync(InputItem);
            }
            else
            {
                // A missing or unknown guid both end here, as a new subject, and CanDelete is left
                // at its default. It goes in the year or term the list passed, if any.
                InputItem = await GetDefaultItemAsync();
                SelectedSchedule = await Mvx.IoCProvider.Resolve<IAcademicYearRepository>().GetSchedule(navObject.ScheduleGuid);
            }

	        // Runs once Colors and InputItem are both set, so an existing subject shows its stored
	        // colour and a new one its random default.
	        SetSelectedColor();

            IsLoaded = true;
        }

        public override async Task<Subject> GetDefaultItemAsync()
        {
            var subjects = await _subjectRepository.GetByScheduleAsync(SelectedSchedule);

            var colors = UserColors.GetColors(_canUseExtendedColors).ToList();
            // Keeps the colours that no subject of the schedule uses, comparing normalised
            // identifiers. With 12 colours of which 3 are taken, one of the other 9 is picked.
            var recent = colors.Where(x => subjects.All(y => !UserColors.NormalizeColorIdentifier(y.Color).Equals(x.Identifier))).ToList();

            // If there is a recent colour, pick the first one randomly from recent colours. Otherwise, randomly from default colours.
            UserColor color;
            if (recent.Any())
            {
                color = recent[new Random().Next(0, recent.Count)];
            }
            else
            {
                color = colors[new Random().Next(0, colors.Count)];
            }

            return new Subject()
            {
                Color = color.Identifier
            };
        }

		protected override Task<bool> GetCanDeleteAsync(Subject inputItem)
		{
		    // Subjects from a school, a missing user and teacher users all give false.
		    return Task.FromResult(!inputItem.IsFromSchool && User != null && !User.IsTeacher);
		}

		public override string GetConflictErrorMessage(IEnumerable<Subject> conflictingItems)
		{
		    if (InputItem?.Schedule == null)
		    {
		        return "A subject with that name already exists.";
		    }
		    else if (InputItem.Schedule is AcademicTerm)
		    {
		        return "A subject with that name already exists for this term or year.";
            }
		    else
		    {
                return "A subject with that name already exists for this year or one of it's terms.";
            }
		}

        /// <summary>
        /// This is async void, so a caller resumes at the first await and SelectedSchedule, the
        /// colour and ShowAdvanced may change after it has carried on.
        /// </summary>
        protected override async void OnInputItemChanged(Subject oldItem, Subject newItem)
        {
            base.OnInputItemChanged(oldItem, newItem);

            if (newItem != null)
            {
                IAcademicSchedule schedule = null;

                // With no schedule guid the schedule stays null, and setting it then clears the
                // item's year and term fields.
                if (newItem.ScheduleGuid.HasValue)
                {
                    schedule = await Mvx.IoCProvider.Resolve<IAcademicYearRepository>().GetSchedule(newItem.ScheduleGuid.Value);
                }

                SelectedSchedule = schedule;

                SetSelectedColor();
            }

            ShowAdvanced = newItem?.Schedule != null;
        }

	    protected override void OnInputItemPropertyChanged(object sender, PropertyChangedEventArgs e)
	    {
	        base.OnInputItemPropertyChanged(sender, e);

	        if (e.PropertyName == nameof(Subject.Color) && InputItem != null)
	        {
	            SetSelectedColor();
	        }
	    }

	    protected override MvxInpcInterceptionResult InterceptRaisePropertyChanged(PropertyChangedEventArgs e)
	    {
	        var result = base.InterceptRaisePropertyChanged(e);

            // Mirroring the schedule here means every path that sets SelectedSchedule keeps
            // YearGuid, Year, TermGuid and Term consistent with it.
            if (e.PropertyName == nameof(SelectedSchedule))
	        {
                RaisePropertyChanged(() => SelectedScheduleHelpText);

                if (InputItem != null)
	            {
                    // A term sets both levels from the term and its year. Any other non-null
                    // schedule is cast to AcademicYear and leaves no term. Null clears all four
                    // fields.
                    if (SelectedSchedule is AcademicTerm term)
                    {
                        InputItem.YearGuid = term.YearGuid;
                        InputItem.Year = term.Year;
                        InputItem.TermGuid = term.Guid;
                        InputItem.Term = term;
                    }
                    else if (SelectedSchedule != null)
                    {
                        InputItem.YearGuid = SelectedSchedule.Guid;
                        InputItem.Year = (AcademicYear)SelectedSchedule;
                        InputItem.TermGuid = null;
                        InputItem.Term = null;
                    }
                    else
                    {
                        InputItem.YearGuid = null;
                        InputItem.Year = null;
                        InputItem.TermGuid = null;
                        InputItem.Term = null;
                    }
                }

	            // For this property the change is always raised, whatever the base class returned.
	            return MvxInpcInterceptionResult.RaisePropertyChanged;
	        }

	        return result;
	    }
    }
}
