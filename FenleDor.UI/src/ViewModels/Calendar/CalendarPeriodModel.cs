/*
 * Tracks whether a calendar period's data has been loaded and runs the load in the background.
 * EnsurePopulated starts a load only if none is running or finished. SetNeedsPopulating clears the
 * finished flag so the next EnsurePopulated reloads, while PopulateAsync reloads even if the flag
 * is set.
 */
using System;
using System.Threading.Tasks;
using FenleDor.Extensibility.Internal;
using FenleDor.ObjectModel;
using FenleDor.Threading;

namespace FenleDor.UI.ViewModels.Calendar {
	public abstract class CalendarPeriodModel : BindableBase, ICalendarPeriodModel {
		private bool _isPopulating;
		private bool _isPopulated;

		public bool IsPopulated {
			get { return this._isPopulated; }
		}

		public void EnsurePopulated() {
			if(this._isPopulating || this._isPopulated) {
				return;
			}

			PopulateAsync();
		}

		public void PopulateAsync() {
			if(this._isPopulating) {
				return;
			}

			// The task is not awaited, so the caller returns at once; the subclass's lock keeps
			// loads from overlapping, and _isPopulated is set only if PopulateAsyncImpl completes
			// without throwing.
			Task.Factory.StartNew(async () => {
				using(await Lock.LockAsync().ConfigureAwait(false)) {
					try {
						this._isPopulating = true;
						this._isPopulated = false;

						await PopulateAsyncImpl();

						this._isPopulated = true;
					} finally {
						this._isPopulating = false;
					}
				}
			}, TaskCreationOptions.LongRunning)
				.ConfigureAwait(false);
		}

		public void SetNeedsPopulating() {
			this._isPopulated = false;
		}

		protected abstract AsyncLock Lock { get; }

		protected abstract Task PopulateAsyncImpl();
	}
}
