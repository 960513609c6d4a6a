/*
 * Edits one academic year: it is loaded by Guid or built as a twelve-month default, and that same
 * object goes into the input cache so the term screens change its Terms in place. Saving checks
 * that the end is after the start, that every term lies inside the year and that no other year
 * overlaps, leaving the screen open with an error message on any failure. Only a stored add or
 * update publishes an entity event and closes the screen.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using System.Windows.Input;
using MvvmCross;
using MvvmCross.Commands;
using FenleDor.Data;
using FenleDor.Messaging;
using FenleDor.UI.Presentation;
using FenleDor.UI.Services;

namespace FenleDor.UI.ViewModels.Input
{
    /// <summary>
    /// Input screen for an academic year and its terms. The terms are edited on their own screen
    /// against the year held in the input cache and saved with the year.
    /// </summary>
    public sealed class AcademicYearInputViewModel : BaseInputViewModel<AcademicYear>
    {
        private readonly IAcademicYearRepository _repository;

        private MvxAsyncCommand _newTermCommand;
        private MvxAsyncCommand<AcademicTerm> _editTermCommand;

        public AcademicYearInputViewModel(IAcademicYearRepository academicYearRepository)
        {
            _repository = academicYearRepository;
        }

        public override string ItemTypeName => "Academic Year";

        /// <summary>
        /// A new term opens with an empty NavObject; editing passes the term's Guid so the term
        /// screen can find it in the cached year.
        /// </summary>
        public ICommand NewTermCommand => _newTermCommand ?? (_newTermCommand = new MvxAsyncCommand(() => ShowViewModel<AcademicTermInputViewModel>(new AcademicTermInputViewModel.NavObject())));

        public ICommand EditTermCommand => _editTermCommand ?? (_editTermCommand = new MvxAsyncCommand<AcademicTerm>(t => ShowViewModel<AcademicTermInputViewModel>(new AcademicTermInputViewModel.NavObject { Guid = t.Guid })));

        protected override async Task InitImpl(NavObject navObject)
        {
            // The base init runs first, and the cache gets whatever InputItem holds after it.
            await base.InitImpl(navObject);

            // The term screens edit the terms of this very year object.
            Mvx.IoCProvider.GetSingleton<IInputCacheService<AcademicYear>>().SetItem(this.InputItem);
        }

        protected override Task<AcademicYear> GetItemAsync(Guid guid)
        {
            return _repository.GetAsync(guid);
        }

        /// <summary>
        /// A new year runs for twelve months from today.
        /// </summary>
        protected override Task<AcademicYear> GetDefaultItemAsync()
        {
            // The end is one day short of a full year, so a start on the 10th of a month ends on
            // the 9th of that month a year later.
            var start = DateTimeEx.Today;

            return Task.FromResult(new AcademicYear
            {
                StartDate = start,
                EndDate = start.AddYears(1).AddDays(-1)
            });
        }

        protected override Task<bool> GetCanDeleteAsync(AcademicYear inputItem)
        {
            // Deleting follows the editing rule, so a year from a school can be deleted only by
            // the teacher who owns it.
            return Task.FromResult(inputItem.CanBeEditedBy(this.User));
        }

        protected override async Task SaveImpl(AcademicYear item)
        {
            // Compared by day, so an end date on the same day as the start is refused too.
            if (!item.EndDate.IsAfter(item.StartDate, DateTimeComparison.Day))
            {
                this.ErrorMessage = "Looks like you've got the start and end dates the wrong way round. The start date must be before the end date.";
                return;
            }

            // Terms must stay inside the year when its dates are changed.
            var outside = item.Terms.Where(t => t.StartDate.IsBefore(item.StartDate, DateTimeComparison.Day) || t.EndDate.IsAfter(item.EndDate, DateTimeComparison.Day)).ToList();

            if (outside.Any())
            {
                this.ErrorMessage = Catalog.GetString("The terms {0} fall outside the year's dates.")
                    .WithArgs(string.Join(", ", outside.Select(x => "'" + x.Name + " (" + x.Dates + ")'")));
                return;
            }

            var action = this.IsNew ? ItemAction.Add : ItemAction.Update;

            try
            {
                await _repository.AddOrUpdateAsync(item);
            }
            catch (ItemConflictException<AcademicYear> exception)
            {
                this.ErrorMessage = Catalog.GetString("The entered dates overlap with {0}. Academic years cannot overlap.")
                    .WithArgs(string.Join(", ", exception.ConflictingItems.Select(x => x.Name)));
                return;
            }

            // Reached only after a successful store, so listeners never hear of a save that
            // failed.
            Messenger.Publish(new EntityEventMessage<AcademicYear>(this, item, action));
            await NavigationService.Close(this);
        }

        protected override async Task Delete()
        {
            await _repository.DeleteAsync(this.InputItem);

            await this.NavigationService.ChangePresentation(EntityDeletedPresentationHint.ForEntity(this.InputItem, this));

            Messenger.Publish(new EntityEventMessage<AcademicYear>(this, this.InputItem, ItemAction.Delete));
        }
    }
}
