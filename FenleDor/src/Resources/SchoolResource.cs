/*
 * Fetches a school's teachers, subjects and classes through the HTTP API client, building each
 * path from the current user's school id. Every public method first calls
 * GetAndAssertUserHasSchool, which reads the user from the user store and throws before any
 * request if the user has no school. The two class lookups turn each given teacher or subject into
 * a repeated query pair, add a related-data flag and, when given, the schedule guid.
 */
using FenleDor.Data;
using FenleDor.Data.Schools;
using FenleDor.Net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;

namespace FenleDor.Resources
{
    public class SchoolResource : ISchoolResource
    {
        private readonly IHttpApiClient _httpApiClient;
        private readonly IUserStore _userStore;

        public SchoolResource(
            IHttpApiClient httpApiClient,
            IUserStore userStore
        )
        {
            _httpApiClient = httpApiClient;
            _userStore = userStore;
        }

        public async Task<IEnumerable<Teacher>> GetTeachersAsync()
        {
            var user = await GetAndAssertUserHasSchool();

            return await _httpApiClient.GetAsync<IEnumerable<Teacher>>($"schools/{user.School.Id}/teachers");
        }

        public async Task<IEnumerable<Subject>> GetSubjectsAsync()
        {
            var user = await GetAndAssertUserHasSchool();

            return await _httpApiClient.GetAsync<IEnumerable<Subject>>($"schools/{user.School.Id}/subjects");
        }

        public async Task<IEnumerable<Class>> GetClassesForTeachersAsync(IEnumerable<Teacher> teachers, IAcademicSchedule schedule)
        {
            var user = await GetAndAssertUserHasSchool();

            // An empty sequence returns no classes without a request, but only after the school
            // check, so a user with no school still throws; a null sequence makes Any throw.
            if (teachers.Any() == false)
            {
                return Enumerable.Empty<Class>();
            }

            // One pair per teacher under the same key, e.g. teachers with ids 3 and 7 give
            // teacher_ids=3 and teacher_ids=7, followed by with_related_data=true.
            var queryParameters = teachers.Select(x => new KeyValuePair<string, string>("teacher_ids", x.Id.ToString())).ToList();

            queryParameters.Add(new KeyValuePair<string, string>("with_related_data", "true"));

            // A null schedule leaves the schedule filter out of the query.
            if (schedule != null)
            {
                queryParameters.Add(new KeyValuePair<string, string>("schedule_guid", schedule.Guid.ToString()));
            }

            return await _httpApiClient.GetAsync<IEnumerable<Class>>(
                $"/schools/{user.School.Id}/teachers/classes",
                queryParameters.ToArray()
            );
        }

        public async Task<IEnumerable<Class>> GetClassesForSubjectsAsync(IEnumerable<Subject> subjects, IAcademicSchedule schedule)
        {
            var user = await GetAndAssertUserHasSchool();

            if (subjects.Any() == false)
            {
                return Enumerable.Empty<Class>();
            }

            // Subjects are keyed by Guid rather than Id, one subject_guids pair each.
            var queryParameters = subjects.Select(x => new KeyValuePair<string, string>("subject_guids", x.Guid.ToString())).ToList();

            queryParameters.Add(new KeyValuePair<string, string>("with_related_data", "true"));

            if (schedule != null)
            {
                queryParameters.Add(new KeyValuePair<string, string>("schedule_guid", schedule.Guid.ToString()));
            }

            return await _httpApiClient.GetAsync<IEnumerable<Class>>(
                $"/schools/{user.School.Id}/subjects/classes",
                queryParameters.ToArray()
            );
        }

        /// <summary>
        /// Runs synchronously and wraps the user in a completed task; since callers are async, the
        /// exception surfaces through the tasks they return.
        /// </summary>
        private Task<User> GetAndAssertUserHasSchool()
        {
            var user = _userStore.GetCurrentUser();

            // Throws when the user has no school; users of a managed school pass as well.
            if (user.HasSchool == false)
            {
                throw new UnauthorizedAccessException("Cannot perform operation for user who does not belong to an unmanaged school.");
            }

            return Task.FromResult(user);
        }
    }
}
