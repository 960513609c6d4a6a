/*
 * Week calendar screen that keeps a sliding list of week models, starting as three consecutive
 * weeks with the middle one selected. Selecting a week retitles the page, watches that week's
 * property changes, loads it if needed and, when it lands on either end of the list, adds another
 * week on that side so a neighbour is always there to move to. Jumping to a week not in the list
 * re-dates the existing slots around the selection instead of adding models. Data and settings
 * messages mark weeks as needing a reload, but only the selected week reloads at once; the others
 * reload when selected.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using FenleDor.ObjectModel;
using FenleDor.Extensibility.Internal;
using System.Linq.Expressions;
using FenleDor.Data;
using MvvmCross.Plugin.Messenger;
using MvvmCross.WeakSubscription;
using FenleDor.Messaging;
using FenleDor.Sync;
using FenleDor.Globalization;

namespace FenleDor.UI.ViewModels.Calendar {
	[Screen(BackStackEntryKey = "Calendar", BackStackPushMode = NavigationBackStackPushMode.ReplaceOnSamePush)]
	public sealed class CalendarWeekViewModel : CalendarViewModel {
		private string pageTitleWithoutWeek;
		private string rotationWeekText;

		/// <summary>
		/// Three placeholder models; Start dates them as previous, current and next week.
		/// </summary>
		private ObservableCollection<CalendarWeekModel> _weeks = new ObservableCollection<CalendarWeekModel>() {
			new CalendarWeekModel(),
			new CalendarWeekModel(),
			new CalendarWeekModel()
		};

		private CalendarWeekModel _selectedWeek;
		private IDisposable _selectedWeekSubscription;

		public string PageTitleWithoutWeek {
			get { return this.pageTitleWithoutWeek; }
			private set {
				if (String.Equals(this.pageTitleWithoutWeek, value)) return;

				this.pageTitleWithoutWeek = value;
				this.RaisePropertyChanged(() => this.PageTitleWithoutWeek);
			}
		}

		public string RotationWeekText {
			get { return this.rotationWeekText; }
			private set {
				if (String.Equals(this.rotationWeekText, value)) return;

				this.rotationWeekText = value;
				this.RaisePropertyChanged(() => this.RotationWeekText);
			}
		}

		public ObservableCollection<CalendarWeekModel> Weeks {
			get { return this._weeks; }
			private set { this.SetProperty(ref this._weeks, value); }
		}

		public CalendarWeekModel SelectedWeek {
			get { return this._selectedWeek; }
			set {
				var old = this._selectedWeek;

				// The old week is captured before SetProperty replaces it, and the follow-up work
				// runs only when the value really changed.
				if(this.SetProperty(ref this._selectedWeek, value)) {
					this.OnSelectedWeekChanged(old, value);
					this.RaisePropertyChanged(() => this.IsSelectedPeriodCurrent);
				}
			}
		}

		public override bool IsSelectedPeriodCurrent {
			get { return this.SelectedWeek != null && this.SelectedWeek.IsCurrentWeek; }
		}

		public override void Start() {
			base.Start();

			DateTime initWeekStart;

			// A NavDate from navigation or restored state wins over today; slot 1 gets that date's
			// week start, slot 0 the week before and slot 2 the week after.
			this.Weeks[1].WeekStart = initWeekStart = NavDate.GetValueOrDefault(DateTimeEx.Today).StartOfWeek();
			this.Weeks[0].WeekStart = initWeekStart.AddWeeks(-1);
			this.Weeks[2].WeekStart = initWeekStart.AddWeeks(1);

			this.SelectedWeek = this.Weeks[1];

			// Pre-load sibling weeks
			Task.Delay(750).ContinueWith(ignored => {
				// The 750 ms delay lets the selected week's load, started when SelectedWeek was
				// set above, begin before its neighbours load.
				this.Weeks[2].PopulateAsync();
				this.Weeks[0].PopulateAsync();
			});
		}

		protected override async Task SwitchView() {
			// From the current week the month view opens on today; otherwise it opens on this
			// week's start.
			await ShowViewModel<CalendarMonthViewModel>(new NavObject() {
				Date = IsSelectedPeriodCurrent ? DateTime.Today : PeriodStart
			});
		}

		private void OnSelectedWeekChanged(CalendarWeekModel oldWeek, CalendarWeekModel newWeek) {
			// The previous week's subscription is dropped first, so a deselected week no longer
			// retitles the page.
			if (this._selectedWeekSubscription != null) {
				this._selectedWeekSubscription.Dispose();
				this._selectedWeekSubscription = null;
			}

			if (newWeek != null) {
				this.SetPageTitle();

				this._selectedWeekSubscription = newWeek.WeakSubscribe(this.SelectedWeekOnPropertyChanged);

				newWeek.EnsurePopulated();

				var index = this.Weeks.IndexOf(newWeek);

				// Growing the list at the edge keeps Next and Previous in range: selecting index 2
				// of three weeks appends a fourth, and selecting index 0 inserts one in front,
				// shifting every index up by one.
				if (index == this.Weeks.Count - 1) {
					var nextWeek = new CalendarWeekModel() {WeekStart = newWeek.WeekStart.AddWeeks(1)};

					this.Weeks.Add(nextWeek);
					nextWeek.PopulateAsync();
				} else if (index == 0) {
					var prevWeek = new CalendarWeekModel() {WeekStart = newWeek.WeekStart.AddWeeks(-1)};

					this.Weeks.Insert(0, prevWeek);
					prevWeek.PopulateAsync();
				}
			}
		}

		private void SelectedWeekOnPropertyChanged(object sender, PropertyChangedEventArgs e) {
			var week = (CalendarWeekModel) sender;

			// Property changes from a week that is no longer selected do not affect the title.
			if (this.SelectedWeek != week) return;

			if (e.PropertyName == nameof(CalendarWeekModel.WeekStart)
				|| e.PropertyName == nameof(CalendarWeekModel.CurrentRotationWeek)) {

				this.SetPageTitle();
			}
		}

		public override DateTime PeriodStart {
			// Requires a selected week.
			get { return this.SelectedWeek.WeekStart; }
		}

		protected override void SetPageTitle() {
			// With no week selected, the title falls back to the current week.
			var dateStart = this.SelectedWeek != null ? this.SelectedWeek.WeekStart : DateTimeEx.Today.StartOfWeek();
			var dateEnd = dateStart.AddDays(6);

			string text;

			// Within one month only the end date carries month and year, as in "3 - 9 <month>,
			// <year>"; across months both get a month; across years both also get a year.
			if (dateStart.Month == dateEnd.Month) {
				text = $"{dateStart.Day} - {dateEnd:d MMM, yyyy}";
			} else if (dateStart.Year == dateEnd.Year) {
				text = $"{dateStart:d MMM} - {dateEnd:d MMM, yyyy}";
			} else {
				text = $"{dateStart:d MMM, yyyy} - {dateEnd:d MMM, yyyy}";
			}

			if (this.SelectedWeek != null && this.SelectedWeek.CurrentRotationWeek.HasValue) {
				// The rotation week is shown as a letter or a number, per the user's setting,
				// stored on its own and also appended in brackets to the full title.
				this.RotationWeekText = "Week " + (User.Settings.IsRotationScheduleLettered ? Humanize.NumberToLetter((int)this.SelectedWeek.CurrentRotationWeek.Value) : this.SelectedWeek.CurrentRotationWeek.Value.ToString());
				this.PageTitleWithoutWeek = text;
				text = $"{text} ({this.RotationWeekText})";
			} else {
				this.RotationWeekText = null;
				this.PageTitleWithoutWeek = text;
			}

			this.PageTitle = text;
		}

		protected override void ViewCurrentPeriod() {
			this.ViewPeriod(DateTimeEx.Today);
		}

		protected override void ViewNextPeriod() {
			// Relies on OnSelectedWeekChanged having extended the list, so a neighbour exists on
			// each side of the selection.
			this.SelectedWeek = this.Weeks[this.Weeks.IndexOf(this.SelectedWeek) + 1];
		}

		protected override void ViewPreviousPeriod() {
			this.SelectedWeek = this.Weeks[this.Weeks.IndexOf(this.SelectedWeek) - 1];
		}

		private void ViewPeriod(DateTime date) {
			var weekStart = date.StartOfWeek();

			// If a slot already holds the target week, it is simply selected.
			var week = this.Weeks.FirstOrDefault(w => w.WeekStart == weekStart);

			if (week != null) {
				this.SelectedWeek = week;
				return;
			}

			var curr = this.SelectedWeek;
			var i = this.Weeks.IndexOf(curr);

			// Otherwise the selected model is re-dated in place and every other slot is re-dated
			// relative to it, keeping the list consecutive; with four slots and i = 1, slots 0 to
			// 3 become the target minus one, the target, plus one and plus two weeks.
			curr.WeekStart = weekStart;

			for (int j = i - 1; 0 <= j; j--) {
				// Gives slot j the date weekStart - (i - j) weeks.
				this.Weeks[j].WeekStart = curr.WeekStart.AddWeeks(j - i);
			}

			for (int j = i + 1; j < this.Weeks.Count; j++) {
				this.Weeks[j].WeekStart = curr.WeekStart.AddWeeks(j - i);
			}

			// SelectedWeek itself did not change, so the selection hook is called directly to
			// retitle, resubscribe, ensure population and possibly extend the list.
			this.OnSelectedWeekChanged(null, curr);
		}

		#region Message Handling

		protected override void SubscribeToMessages(IMvxMessenger messenger) {
			base.SubscribeToMessages(messenger);

			this.On<TimetableSettingsChangedEventMessage>(this.OnMessage, Thread.CurrentThread);
			this.On<EntityEventMessage<FenleDor.Data.Subject>>(this.OnMessage, Thread.CurrentThread);
			this.On<EntityEventMessage<Class>>(this.OnMessage, Thread.CurrentThread);
			this.On<EntityEventMessage<Exam>>(this.OnMessage, Thread.CurrentThread);
		}

		protected override void OnUserSettingsChanged(UserSettingsChangedEventMessage message) {
			base.OnUserSettingsChanged(message);
			this.SetPageTitle();

			if(message.FirstDayChanged) {
				// The selected week is aligned to the new first day and reloaded; its neighbours
				// are then re-dated outward from it, one week apart, and only marked stale.
				this.SelectedWeek.EnsureWeekStartIsWeekStart();
				this.SelectedWeek.SetNeedsPopulating();
				this.SelectedWeek.EnsurePopulated();

				int i = this.Weeks.IndexOf(this.SelectedWeek);

				// Guards against a selected week that is not in the list.
				if(i == -1) {
					return;
				}

				if(0 < i) {
					for(int j = i - 1; 0 <= j; j--) {
						var week = this.Weeks[j];
						week.WeekStart = this.Weeks[j + 1].WeekStart.AddWeeks(-1);
						week.SetNeedsPopulating();
					}
				}

				if(i < this.Weeks.Count - 1) {
					for(int j = i + 1; j < this.Weeks.Count; j++) {
						var week = this.Weeks[j];
						week.WeekStart = this.Weeks[j - 1].WeekStart.AddWeeks(1);
						week.SetNeedsPopulating();
					}
				}
			}
		}

		private void OnMessage(TimetableSettingsChangedEventMessage message) {
			// Timetable settings can affect every week, so all of them are marked stale.
			this.Weeks.Apply(w => w.SetNeedsPopulating());

			// Do not populate off-screen weeks (for performance)
			if (this.SelectedWeek!= null)
				this.SelectedWeek.EnsurePopulated();
		}

		private void OnMessage(EntityEventMessage<FenleDor.Data.Subject> message) {
			this.Weeks.Apply(w => w.SetNeedsPopulating());

			// Do not populate off-screen weeks (for performance)
			if (this.SelectedWeek != null)
				this.SelectedWeek.EnsurePopulated();
		}

		private void OnMessage(EntityEventMessage<Class> message) {
			// Do not populate off-screen weeks (for performance)
			if (this.SelectedWeek != null) {
				// A message without an entity is treated as affecting the selected week.
				bool matchesWeek = message.Entity == null;

				if (!matchesWeek) {
					matchesWeek = message.Entity.CanScheduleForRange(this.SelectedWeek.WeekStart, this.SelectedWeek.WeekEnd);

					if(matchesWeek) {
						// With a rotation schedule, the class must also occur in this week's
						// rotation week to count as a match.
						if (this.SelectedWeek.CurrentRotationWeek.HasValue)
							matchesWeek = message.Entity.OccursInRotationWeek(this.SelectedWeek.CurrentRotationWeek.Value);
					}
				}

				if (matchesWeek) {
					this.SelectedWeek.SetNeedsPopulating();
					this.SelectedWeek.EnsurePopulated();
				}
			}

			// Off-screen weeks are marked stale whether or not the class falls in them.
			this.Weeks
				.Where(w => w != this.SelectedWeek)
				.Apply(w => w.SetNeedsPopulating());
		}

		private void OnMessage(EntityEventMessage<Exam> message) {
			// Do not populate off-screen weeks (for performance)
			if (this.SelectedWeek != null) {
				// Reloads the selected week only when the exam's date lies between its start and
				// end, inclusive.
				if(message.Entity.Date.Date.IsBetween(
					this.SelectedWeek.WeekStart.Date,
					this.SelectedWeek.WeekEnd.Date,
					DateTimeComparison.Inclusive)
				) {
					this.SelectedWeek.SetNeedsPopulating();
					this.SelectedWeek.EnsurePopulated();
				}
			}

			this.Weeks
				.Where(w => w != this.SelectedWeek)
				.Apply(w => w.SetNeedsPopulating());
		}

		#endregion

		protected override void OnSyncCompleted(SyncCompletedEventArgs e) {
			// Nothing is marked stale unless the sync changed user data.
			if (!e.HasAnyUserDataChanged) return;

			// We need to repopulate the weeks for any data changes

			foreach (var week in this.Weeks) {
				// Synced settings may carry a new first day, so each week's start is re-aligned
				// before it is marked stale.
				if (e.UserSettingsModified)
					week.EnsureWeekStartIsWeekStart();

				week.SetNeedsPopulating();
			}

			// Do not populate off-screen weeks (for performance)
			if (this.SelectedWeek != null)
				this.SelectedWeek.EnsurePopulated();
		}
	}
}
