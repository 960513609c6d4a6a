/*
 * Checks validation contexts built from an object and a group name: which rules run in which
 * group, the messages they give, and custom checks added to a context before IsValid.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using FenleDor.Data;
using FenleDor.Data.Settings;
using FenleDor.Data.Validation;
using Xunit;

namespace FenleDor.Tests.Data
{
    public class ValidationTests
    {
        [Fact]
        public void RulesApplyToTheirGroupsOnly()
        {
            // A one-off class with no date or times and a 41-character module, one character over
            // the 40 limit.
            var oneOff = new Class { Type = ClassType.OneOff, Module = new string('x', 41) };
            var student = new ValidationContext(oneOff, Class.OneOffStudentValidationGroup);

            Assert.False(student.IsValid());
            // In the student group, the missing date and times are errors, and the module fails
            // only on its length.
            Assert.Equal(new[] { "Date", "EndTime", "Module", "StartTime" }, student.Errors.Keys.OrderBy(x => x));
            Assert.Equal("Module must be 40 characters or fewer", student.Errors["Module"]);

            oneOff.Module = null;
            oneOff.Date = DateTime.Today;
            oneOff.StartTime = TimeSpan.FromHours(9);
            oneOff.EndTime = TimeSpan.FromHours(10);
            Assert.True(new ValidationContext(oneOff, Class.OneOffStudentValidationGroup).IsValid());
            // With the module cleared, the student group passes, but the teacher group still
            // requires a module.
            var teacher = new ValidationContext(oneOff, Class.OneOffTeacherValidationGroup);
            Assert.False(teacher.IsValid());
            Assert.Equal("Module is required", teacher.Errors.Single().Value);

            // An empty Times collection counts as missing.
            var recurring = new ValidationContext(new Class { Type = ClassType.Recurring, Times = new ObservableCollection<ClassTime>() }, Class.RecurringStudentValidationGroup);
            Assert.False(recurring.IsValid());
            Assert.Equal("One or more times are required", recurring.Errors["Times"]);

            // A day of the week must be picked for a weekly time.
            Assert.False(new ValidationContext(new ClassTime { Days = DaysOfWeek.None }, "DayOfWeek").IsValid());
            Assert.True(new ValidationContext(new ClassTime { Days = DaysOfWeek.Monday }, "DayOfWeek").IsValid());
        }

        [Fact]
        public void RangesAndCustomChecksAreValidated()
        {
            var settings = new UserSettings { DefaultStartTime = TimeSpan.FromHours(9), DefaultDuration = 721 };

            var wizard = new ValidationContext(settings, "WelcomeWizard");
            Assert.False(wizard.IsValid());
            Assert.Equal("DefaultDuration must be between 5 and 720", Assert.Single(wizard.Errors).Value);
            // With no group, the range rule still runs; under "Other" it does not.
            Assert.False(new ValidationContext(settings).IsValid());
            Assert.True(new ValidationContext(settings, "Other").IsValid());

            settings.DefaultDuration = 720;
            var custom = new ValidationContext(settings, "WelcomeWizard");
            // The check reports its message when its condition is false: 720 is not below 60, so
            // the context is invalid.
            custom.AddCustomValidationCheck("Time", "End time must be after the start time", target => ((UserSettings)target).DefaultDuration < 60);
            Assert.False(custom.IsValid());
            Assert.Equal("End time must be after the start time", custom.Errors["Time"]);
        }
    }
}
