/*
 * Loads the current user from a JSON file through the storage provider and caches it per store
 * instance. PersistUserAsync writes a user back and replaces that cache. The reader walks the JSON
 * by hand, using the snake_case keys that User's JsonProperty attributes produce, so files written
 * by PersistUserAsync read back in the same shape. Loading uses a double-checked lock, and after a
 * successful load or persist the file is not read again by that instance.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using FenleDor.Data.Schools;
using FenleDor.Data.Settings;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace FenleDor.Data
{
    public class UserStore : IUserStore
    {
        /// <summary>
        /// The same name is used for both reading and writing, so a persisted user is the one
        /// loaded next time.
        /// </summary>
        private const string UserFileName = "User.json";
        private readonly IStorageProvider _storageProvider;

        private User _user;

        /// <summary>
        /// The lock is static and shared by every instance, while the cached user is per instance.
        /// </summary>
        private static readonly object _lock = new object();

        public UserStore(IStorageProvider storageProvider)
        {
            _storageProvider = storageProvider;
        }

        /// <summary>
        /// Once <see cref="PersistUserAsync"/> has been called the result of this method
        /// will not be affected by any outside operations and will reflect the last persisted
        /// user. 
        /// </summary>
        public User GetCurrentUser()
        {
            if (_user != null) return _user;

            User user;

            lock (_lock)
            {
                // Checked again inside the lock, so a thread that waited while another finished
                // loading reuses that result instead of reading the file a second time.
                if (_user != null) return _user;

                var stream = _storageProvider.FileOpenRead(UserFileName);

                // A missing or empty file returns null without caching, so a later call reads the
                // file again.
                if (stream == null || stream.Length == 0)
                {
                    stream?.Dispose();

                    return null;
                }

                using (stream)
                {
                    using (var streamReader = new StreamReader(stream))
                    {
                        using (var jsonTextReader = new JsonTextReader(streamReader))
                        {
                            var o = JObject.Load(jsonTextReader);

                            var typeToken = o["type"];
                            var settingsToken = o["settings"];
                            var schoolToken = o["school"];
                            var pictureToken = o["picture"];

                            School school = null;

                            // An absent or JSON-null "school" leaves School null. The logo object
                            // is only read when "has_logo" is true and the logo token is not null.
                            if (schoolToken != null && schoolToken.Type != JTokenType.Null && schoolToken.Type != JTokenType.None)
                            {
                                school = new School
                                {
                                    Id = schoolToken.Value<int>("id"),
                                    Name = schoolToken.Value<string>("name"),
                                    HasLogo = schoolToken.Value<bool>("has_logo"),
                                    ClassSharingEnabled = schoolToken.Value<bool>("class_sharing_enabled"),
                                    IsManaged = schoolToken.Value<bool>("is_managed")
                                };

                                if (school.HasLogo)
                                {
                                    var logoToken = schoolToken["logo"];

                                    if (logoToken.Type != JTokenType.Null && logoToken.Type != JTokenType.None)
                                    {
                                        school.Logo = new SchoolLogo
                                        {
                                            Standard = logoToken.Value<string>("standard"),
                                            Cover = logoToken.Value<string>("cover"),
                                            Wide = logoToken.Value<string>("wide"),
                                            Emblem = logoToken.Value<string>("emblem")
                                        };
                                    }
                                }
                            }
                            
                            // "type" accepts either an enum number or a case-insensitive name such
                            // as "student". "picture" becomes a Uri only when it is a string.
                            // default_start_time goes through TimeSpan.Parse, so "09:00:00"
                            // becomes nine hours. first_day_of_week is cast to DayOfWeek, where 0
                            // is Sunday.
                            user = new User
                            {
                                Id = o.Value<int>("id"),
                                FirstName = o.Value<string>("first_name"),
                                LastName = o.Value<string>("last_name"),
                                Email = o.Value<string>("email"),
                                
                                Type = typeToken.Type == JTokenType.Integer ? (UserType)typeToken.Value<int>() : (UserType)Enum.Parse(typeof(UserType), typeToken.Value<string>(), true),
                                
                                SetupAt = o.Value<DateTime?>("setup_at"),

                                Picture = pictureToken.Type == JTokenType.String ? new Uri(pictureToken.Value<string>()) : null,

                                Settings = new UserSettings
                                {
                                    DefaultStartTime = TimeSpan.Parse(settingsToken.Value<string>("default_start_time")),
                                    DefaultDuration = settingsToken.Value<int>("default_duration"),
                                    FirstDayOfWeek = (DayOfWeek)settingsToken.Value<int>("first_day_of_week"),
                                    IsRotationScheduleLettered = settingsToken.Value<bool>("is_rotation_schedule_lettered"),
                                    DashboardTasksTimescale = (DashboardTasksTimescale?) settingsToken.Value<int?>("dashboard_tasks_timescale"),
                                    DashboardExamsHidden = settingsToken.Value<bool?>("dashboard_exams_hidden"),
                                    DashboardExamsTimescale = (DashboardExamsTimescale?) settingsToken.Value<int?>("dashboard_exams_timescale"),
                                    DashboardExamsHiddenWhenNone = settingsToken.Value<bool?>("dashboard_exams_hidden_when_none")
                                },

                                School = school
                            };
                        }
                    }
                }
            }

            // The cache is only assigned here, after a successful parse, so a parse exception
            // leaves it empty.
            return _user = user;
        }

        public async System.Threading.Tasks.Task PersistUserAsync(User user)
        {
            var json = JsonConvert.SerializeObject(user);

            // Save file and then mark as current object model - there is still an IO nature that may cause inconsistency
            // but this is better than nothing as it won't get broken if SaveFile errors.
            await _storageProvider.WriteFileContentsAsync(UserFileName, json).ConfigureAwait(false);

            // Because of ConfigureAwait(false), this line and the locale update may run on a
            // thread-pool thread. Passing null clears the cache, so the next GetCurrentUser goes
            // back to the file.
            _user = user;
            // Pushes the persisted user's first day of week and date pattern into the process-wide
            // cultures right away.
            user?.ApplyLocaleSettings();
        }
    }
}
