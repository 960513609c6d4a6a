/*
 * Shared base for calendar screens that show one period at a time. It exposes localized day and
 * hour names, lazily created commands that forward to the subclass's navigation methods, and a
 * page title the subclass sets. Navigation data and saved state both feed a start date into
 * NavDate, which the week subclass reads in Start; SaveState writes back the current PeriodStart.
 * When a settings message reports a changed first day of the week, the day-name arrays are
 * reloaded.
 */
using System;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using System.Windows.Input;
using JetBrains.Annotations;
using FenleDor.Data;
using FenleDor.Globalization;
using FenleDor.Messaging;
using FenleDor.Scheduling;
using FenleDor.Sync;
using FenleDor.UI.Helpers;
using FenleDor.UI.ViewModels.Base;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;

namespace FenleDor.UI.ViewModels.Calendar {
	public abstract class CalendarViewModel : BaseViewModel {
		public class NavObject {
			public DateTime Date { get; set; }
		}

		public class SavedState {

			public DateTime PeriodStart { get; set; }

		}

		private string[] _dayNames = DateTimeFormat.ShortDayNames;
		private string[] _abbrDayNames = DateTimeFormat.ShortestDayNames;
		private readonly string[] _localizedHours = DateTimeFormat.Hours;

		private MvxCommand _currentPeriodCommand;
		private MvxCommand _previousPeriodCommand;
		private MvxCommand _nextPeriodCommand;
		private MvxAsyncCommand<AgendaEntry> _viewEntryCommand;

		private string _pageTitle = string.Empty;

		private ICommand _switchView;

		private DateTime? navDate;

		protected CalendarViewModel() { }

		public abstract DateTime PeriodStart { get; }

		protected abstract void SetPageTitle();
		protected abstract void ViewCurrentPeriod();
		protected abstract void ViewNextPeriod();
		protected abstract void ViewPreviousPeriod();

		protected abstract Task SwitchView();

		public abstract bool IsSelectedPeriodCurrent { get; }

		protected abstract override void OnSyncCompleted(SyncCompletedEventArgs e);

		public string[] DayNames {
			get { return this._dayNames; }
			private set {
				// Equals on arrays compares references, so any newly fetched array raises a change
				// even if its names are unchanged.
				if (Equals(this.DayNames, value)) return;

				this._dayNames = value;

				this.RaisePropertyChanged(() => this.DayNames);
			}
		}

		public string[] AbbrDayNames {
			get { return this._abbrDayNames; }
			private set {
				if (Equals(this.AbbrDayNames, value)) return;

				this._abbrDayNames = value;

				this.RaisePropertyChanged(() => this.AbbrDayNames);
			}
		}

		public string[] LocalizedHours {
			get { return this._localizedHours; }
		}

		public ICommand CurrentPeriodCommand {
			get { return Command.Create(ref this._currentPeriodCommand, this.ViewCurrentPeriod); }
		}

		public ICommand PreviousPeriodCommand {
			get { return Command.Create(ref this._previousPeriodCommand, this.ViewPreviousPeriod); }
		}

		public ICommand NextPeriodCommand {
			get { return Command.Create(ref this._nextPeriodCommand, this.ViewNextPeriod); }
		}

		public ICommand ViewEntryCommand {
			get {
				// Created on first read and reused afterwards; the async command awaits ViewEntry.
				return _viewEntryCommand ?? (_viewEntryCommand = new MvxAsyncCommand<AgendaEntry>(ViewEntry));
			}
		}

		/// <summary>
		/// Only ClassEvent entries are opened as scheduled classes; any other entry must carry an
		/// Exam in Base, because the else branch casts to Exam.
		/// </summary>
		private async Task ViewEntry([NotNull] AgendaEntry entry) {
			if (entry.Type == AgendaEntryType.ClassEvent) {
				await ViewScheduledClass((ScheduledClass)entry.Base);
			} else {
				await ViewEntity((Exam)entry.Base);
			}
		}

		public string PageTitle {
			get { return this._pageTitle; }
			protected set { this.SetProperty(ref this._pageTitle, value); }
		}

		public ICommand SwitchViewCommand {
			get { return this._switchView ?? (this._switchView = new MvxAsyncCommand(this.SwitchView)); }
		}

		#region Message Handling

		protected override void SubscribeToMessages(IMvxMessenger messenger) {
			// Subclasses that override this call the base first and then add their own
			// subscriptions.
			base.SubscribeToMessages(messenger);

			this.On<UserSettingsChangedEventMessage>(this.OnUserSettingsChanged, Thread.CurrentThread);
		}

		protected virtual void OnUserSettingsChanged(UserSettingsChangedEventMessage message) {
			// Only a first-day change alters the order of day names, so other setting changes
			// leave the arrays alone.
			if (message.FirstDayChanged) {
				this.DayNames = DateTimeFormat.ShortDayNames;
				this.AbbrDayNames = DateTimeFormat.ShortestDayNames;
			}
		}


		#endregion

		protected DateTime? NavDate {
			get { return this.navDate; }
			set {
				if (Equals(NavDate, value)) return;

				this.navDate = value;

				this.RaisePropertyChanged(() => this.NavDate);
			}
		}

		public void Init(NavObject navObject) {
			// A missing object or a default date leaves NavDate as it was, so the week subclass
			// falls back to today when NavDate is null.
			if(navObject == null || navObject.Date == default(DateTime)) {
				return;
			}
			NavDate = navObject.Date;
		}

		public void ReloadState(SavedState state) {
			// A restored start date replaces NavDate only when one was saved; a null state or
			// default date keeps any earlier value.
			if(state != null) {
				if(state.PeriodStart != default(DateTime)) {
					NavDate = state.PeriodStart;
				}
			}
		}

		/// <summary>
		/// Reads the subclass's PeriodStart, so in the week view it needs a selected week to
		/// answer.
		/// </summary>
		public SavedState SaveState() {
			return new SavedState() {
				PeriodStart = PeriodStart
			};
		}
	}
}
