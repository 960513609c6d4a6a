/*
 * Asks a class input view model, built outside navigation and before Start has run, for its
 * default class. It expects a recurring class, a message that no academic years exist, and the
 * academic year input screen shown.
 */
using System;
using System.Linq;
using FenleDor.Data;
using FenleDor.UI.ViewModels.Input;
using MvvmCross;
using Xunit;
using Task = System.Threading.Tasks.Task;

namespace FenleDor.Tests.UI
{
    public class InputDefaultsTests
    {
        [Fact]
        public async Task ANewClassWithoutYearsOffersToAddOneEvenBeforeItsScreenHasStarted()
        {
            using (var host = new UiHost())
            {
                await host.SignedInUserAsync(DateTime.UtcNow);

                // Navigation has Init ask for the new class while Start may not have run yet.
                var cls = await Mvx.IoCProvider.IoCConstruct<ClassInputViewModel>().GetDefaultItemAsync();

                Assert.Equal(ClassType.Recurring, cls.Type);
                Assert.StartsWith("You have not added any academic years yet.", host.Dialogs.Messages.Single());
                Assert.Equal(typeof(AcademicYearInputViewModel), host.ShownType);
            }
        }
    }
}
