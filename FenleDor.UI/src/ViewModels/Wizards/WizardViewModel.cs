/*
 * Provides an abstract step-based wizard with an integer Step, back and next commands whose
 * availability follows Step, and a Done command. Every move goes through ChangeStep. The subclass
 * hook OnStepChanging and then StepChanging subscribers may cancel the move before Step changes,
 * and OnStepChanged and StepChanged follow it. Subclasses reshape the wizard by overriding
 * StepCount, the CanGo predicates and the step actions.
 */
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross.Commands;
using FenleDor.UI.ViewModels.Base;
using CancelEventArgs = System.ComponentModel.CancelEventArgs;

namespace FenleDor.UI.ViewModels.Wizards {
    public abstract class WizardViewModel : BaseViewModel {

        public event EventHandler<StepChangingEventArgs> StepChanging;
        public event EventHandler<StepChangedEventArgs> StepChanged;

        /// <summary>
        /// Passed first to OnStepChanging and then, if not yet cancelled, to StepChanging
        /// subscribers; setting Cancel on it stops the step change.
        /// </summary>
        public class StepChangingEventArgs : CancelEventArgs {
            public int CurrentStep { get; set; }
            public int NewStep { get; set; }

            public bool IsForward {
                get { return this.NewStep > this.CurrentStep; }
            }

            /// <summary>
            /// Back means not strictly forward, so an equal NewStep also counts as back.
            /// </summary>
            public bool IsBack {
                get { return !this.IsForward; }
            }
        }

        public class StepChangedEventArgs : EventArgs {
            public int OldStep { get; set; }
            public int NewStep { get; set; }

            public bool IsForward {
                get { return this.NewStep > this.OldStep; }
            }

            public bool IsBack {
                get { return !this.IsForward; }
            }
        }

        private bool _isBusy;
        public bool IsBusy {
            get { return this._isBusy; }
            set {
                if (this._isBusy == value) {
                    return;
                }

                SetProperty(ref this._isBusy, value, "IsBusy");
            }
        }

        public virtual int StepCount {
            // Default wizard length; GetCanGoBack uses it to refuse Back on the final step.
            get { return 4; }
        }

        private int _step;
        public int Step {
            get { return this._step; }
            // Both can-go states are notified after every assignment. When a command exists,
            // RaiseCanExecuteChanged fires its handler, which raises the matching CanGo property.
            // Otherwise the property is raised directly, so bindings update in either case.
            set {
                SetProperty(ref this._step, value, "Step");

                if (this._previousStepCommand != null) {
                    this._previousStepCommand.RaiseCanExecuteChanged();
                } else {
                    RaisePropertyChanged(() => CanGoBack);
                }

                if (this._nextStepCommand != null) {
                    this._nextStepCommand.RaiseCanExecuteChanged();
                } else {
                    RaisePropertyChanged(() => CanGoNext);
                }
            }
        }

        private MvxCommand _previousStepCommand;
        public MvxCommand PreviousStepCommand {
            get {
                if (this._previousStepCommand == null) {
                    this._previousStepCommand = new MvxCommand(this.PreviousStep, this.GetCanGoBack);
                    // Ties the command's state to the CanGoBack property, so views bound to either
                    // one stay consistent.
                    this._previousStepCommand.CanExecuteChanged += (s, e) => RaisePropertyChanged(() => CanGoBack);
                }
                return this._previousStepCommand;
            }
        }

        private MvxCommand _nextStepCommand;
        public MvxCommand NextStepCommand {
            get {
                if (this._nextStepCommand == null) {
                    this._nextStepCommand = new MvxCommand(this.NextStep, this.GetCanGoNext);
                    this._nextStepCommand.CanExecuteChanged += (s, e) => RaisePropertyChanged(() => CanGoNext);
                }
                return this._nextStepCommand;
            }
        }

        private MvxAsyncCommand _doneCommand;
        public ICommand DoneCommand {
            get { return this._doneCommand ?? (this._doneCommand = new MvxAsyncCommand(this.Done));}
        }

        public bool CanGoBack {
            get { return this.GetCanGoBack(); }
        }
        public bool CanGoNext {
            get { return this.GetCanGoNext(); }
        }

        protected virtual bool GetCanGoBack() {
            // Back is offered only on inner steps. With StepCount 4, steps 1 and 2 allow it, while
            // step 0 and the final step 3 do not.
            return this.Step > 0 && this.Step < (this.StepCount - 1);
        }

        protected virtual bool GetCanGoNext() {
            return true;
        }

        protected virtual void PreviousStep() {
            this.ChangeStep(-1);
        }

        protected virtual void NextStep() {
            this.ChangeStep(1);
        }

        protected virtual Task Done() {
            return NavigationService.Close(this);
        }

        /// <summary>
        /// noInternalEvents skips only the two virtual hooks, and external StepChanging and
        /// StepChanged subscribers are still raised. No range check on the new step happens here.
        /// </summary>
        protected void ChangeStep(int change, bool noInternalEvents = false) {
            var oldStep = this.Step;

            var e = new StepChangingEventArgs {
                CurrentStep = oldStep,
                NewStep = oldStep + change
            };

            // The subclass hook runs before external subscribers, so a cancel from it means
            // StepChanging is never raised for that move.
            if (!noInternalEvents) {
                this.OnStepChanging(e);
            }

            if (e.Cancel) return;

            if (this.StepChanging != null) {
                this.StepChanging(this, e);
                if (e.Cancel) return;
            }

            // Changing Step through its setter fires the can-go notifications before StepChanged,
            // and the event's NewStep is read back from Step.
            this.Step += change;

            var ee = new StepChangedEventArgs {
                OldStep = oldStep,
                NewStep = this.Step
            };

            if (!noInternalEvents) {
                this.OnStepChanged(ee);
            }

            if (this.StepChanged != null) {
                this.StepChanged(this, ee);
            }
        }

        protected virtual void OnStepChanging(StepChangingEventArgs e) { }
        protected virtual void OnStepChanged(StepChangedEventArgs e) { }
    }
}
