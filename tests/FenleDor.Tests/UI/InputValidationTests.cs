/*
 * Saves a new term into a year that already has an Autumn term, through the term input screen as
 * navigation opens it. A term overlapping Autumn must be refused with a message naming it, leaving
 * the year with one term. A term after Autumn must be added, and the screen must ask to close.
 */
using System;
using System.Linq;
using FenleDor.Data;
using FenleDor.UI.Services;
using FenleDor.UI.ViewModels.Input;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Xunit;
using Task = System.Threading.Tasks.Task;

namespace FenleDor.Tests.UI
{
    public class InputValidationTests
    {
        private static AcademicYear Year()
        {
            var year = new AcademicYear { Guid = Guid.NewGuid(), Name = "2026/27", StartDate = new DateTime(2026, 9, 1), EndDate = new DateTime(2027, 7, 15) };
            year.AddTerm(new AcademicTerm { Guid = Guid.NewGuid(), Name = "Autumn", StartDate = new DateTime(2026, 9, 1), EndDate = new DateTime(2026, 12, 18) });
            return year;
        }

        private static async System.Threading.Tasks.Task<AcademicTermInputViewModel> NewTermAsync(UiHost host, AcademicYear year, DateTime start, DateTime end)
        {
            await host.SignedInUserAsync(DateTime.UtcNow);
            // Places the year in the input cache before the term screen is opened.
            Mvx.IoCProvider.Resolve<IInputCacheService<AcademicYear>>().SetItem(year);
            await host.Navigation.Navigate(typeof(AcademicTermInputViewModel), new AcademicTermInputViewModel.NavObject());

            // The screen's instance is read from the last request the host recorded.
            var term = (AcademicTermInputViewModel)((MvxViewModelInstanceRequest)host.Shown.Last()).ViewModelInstance;
            term.InputItem.Name = "Spring";
            term.InputItem.StartDate = start;
            term.InputItem.EndDate = end;
            // Save is awaited as an async command, so its dialogs and hints are recorded by the
            // time it returns.
            await ((IMvxAsyncCommand)term.SaveCommand).ExecuteAsync();
            return term;
        }

        [Fact]
        public async Task ATermOverlappingAnotherOfItsYearIsRefused()
        {
            using (var host = new UiHost(buildViewModels: true))
            {
                var year = Year();

                // The new term starts before Autumn ends, so the two ranges overlap.
                await NewTermAsync(host, year, new DateTime(2026, 11, 2), new DateTime(2027, 1, 29));

                Assert.Contains("overlap with 'Autumn", host.Dialogs.Messages.Single());
                Assert.Single(year.Terms);
                Assert.Empty(host.Hints);
            }
        }

        [Fact]
        public async Task AFreeTermIsAddedToItsYearAndTheScreenCloses()
        {
            using (var host = new UiHost(buildViewModels: true))
            {
                var year = Year();

                // This term starts after Autumn ends, so nothing overlaps.
                var term = await NewTermAsync(host, year, new DateTime(2027, 1, 4), new DateTime(2027, 3, 26));

                Assert.Empty(host.Dialogs.Messages);
                Assert.Equal(new[] { "Autumn", "Spring" }, year.Terms.Select(t => t.Name));
                // The close hint must name this very screen.
                Assert.Same(term, Assert.IsType<MvxClosePresentationHint>(host.Hints.Single()).ViewModelToClose);
            }
        }
    }
}
