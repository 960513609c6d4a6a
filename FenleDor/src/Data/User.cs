/*
 * Holds the signed-in user's profile as a bindable model. Newtonsoft.Json maps it to snake_case
 * keys, and SQLite maps it to columns, with the school kept as JSON text. Each property with a
 * backing field raises change notifications only when the value differs, and it also raises them
 * for the computed flags that depend on it. A static Current slot holds the active user, filled
 * directly or through GetCurrent from an IUserStore. ApplyLocaleSettings pushes
 * Settings.FirstDayOfWeek and an adjusted long date pattern into the process-wide default
 * cultures.
 */
using System;
using System.Globalization;
using Microsoft.Extensions.Logging;
using FenleDor.Data.Schools;
using FenleDor.Data.Settings;
using FenleDor.ObjectModel;
using Newtonsoft.Json;
using MvvmCross;
using MvvmCross.Exceptions;

namespace FenleDor.Data
{
    [JsonObject]
    public class User : BindableBase
    {
        private int _id;
        [JsonProperty("id")]
        public int Id
        {
            get { return _id; }
            set
            {
                // Returning early on an equal value keeps bound views from refreshing for nothing;
                // the other setters follow the same pattern.
                if (_id == value) return;
                _id = value;

                RaisePropertyChanged(() => Id);
            }
        }

        private string _firstName;
        [JsonProperty("first_name")]
        public string FirstName
        {
            get { return _firstName; }
            set
            {
                // Ordinal comparison, so a change in case alone counts as a change. FullName is
                // raised as well because it is built from this value.
                if (string.Equals(_firstName, value, StringComparison.Ordinal)) return;
                _firstName = value;

                RaisePropertyChanged(() => FullName);
                RaisePropertyChanged(() => FirstName);
            }
        }

        private string _lastName;
        [JsonProperty("last_name")]
        public string LastName
        {
            get { return _lastName; }
            set
            {
                if (string.Equals(_lastName, value, StringComparison.Ordinal)) return;
                _lastName = value;

                RaisePropertyChanged(() => FullName);
                RaisePropertyChanged(() => LastName);
            }
        }

        /// <summary>
        /// Null names concatenate as empty strings, so FirstName "Ann" with LastName null gives
        /// "Ann " with a trailing space.
        /// </summary>
        [JsonIgnore]
        public string FullName => FirstName + " " + LastName;

        private string _email;
        [JsonProperty("email")]
        public string Email
        {
            get { return _email; }
            set
            {
                if (string.Equals(_email, value, StringComparison.Ordinal)) return;
                _email = value;

                RaisePropertyChanged(() => Email);
            }
        }

        private DateTime? _setupAt;
        [JsonProperty("setup_at")]
        public DateTime? SetupAt
        {
            get { return _setupAt; }
            set
            {
                if (SetupAt == value) return;
                _setupAt = value;

                RaisePropertyChanged(() => SetupAt);
            }
        }

        private Uri _pictureUri;
        [JsonProperty("picture")]
        public Uri Picture
        {
            get { return _pictureUri; }
            set
            {
                if (_pictureUri == value) return;
                _pictureUri = value;

                RaisePropertyChanged(() => Picture);
            }
        }
        
        /// <summary>
        /// Setting this raises no notification. ApplyLocaleSettings dereferences it, so it must be
        /// non-null before that method runs.
        /// </summary>
        [JsonProperty("settings")]
        public UserSettings Settings { get; set; }

        private string _timestamp;
        [JsonProperty]
        public string Timestamp
        {
            get { return _timestamp; }
            set
            {
                if (string.Equals(_timestamp, value, StringComparison.Ordinal)) return;

                _timestamp = value;

                RaisePropertyChanged(() => Timestamp);
            }
        }

        private School _school;
        /// <summary>
        /// SQLite skips this object and stores it through SchoolJson instead. JSON serialization
        /// still writes it under "school".
        /// </summary>
        [JsonProperty("school")]
        [SQLite.Ignore]
        public School School
        {
            get { return _school; }
            set
            {
                // The static object.Equals accepts null on either side, so clearing or first
                // assigning a school does not throw.
                if (Equals(_school, value)) return;
                _school = value;

                RaisePropertyChanged(() => SchoolJson);
                RaisePropertyChanged(() => HasSchool);
                RaisePropertyChanged(() => IsStudentWithSchool);
                RaisePropertyChanged(() => IsStudentWithManagedSchool);
                RaisePropertyChanged(() => IsStudentWithUnmanagedSchool);
                RaisePropertyChanged(() => School);
            }
        }

        [JsonIgnore]
        [SQLite.Column("School")]
        public string SchoolJson
        {
            // Serializes School again on every read, so the stored column always reflects the
            // current School object.
            get { return School != null ? JsonConvert.SerializeObject(School) : null; }
            set
            {
                // Compares against freshly serialized text, so a value whose JSON matches the
                // current school leaves the existing School instance in place.
                if (string.Equals(SchoolJson, value, StringComparison.Ordinal)) return;

                School = value != null ? JsonConvert.DeserializeObject<School>(value) : null;

                RaisePropertyChanged(() => SchoolJson);
            }
        }

        [JsonIgnore]
        [SQLite.Ignore]
        public bool HasSchool => School != null;

        [JsonIgnore]
        [SQLite.Ignore]
        [Obsolete("WARNING: This will show things for students with an unmanaged school")]
        public bool IsStudentWithSchool => IsStudent && HasSchool;

        /// <summary>
        /// HasSchool is checked before School.IsManaged, so a user without a school yields false
        /// instead of a null dereference; the unmanaged variant relies on the same order.
        /// </summary>
        [JsonIgnore]
        [SQLite.Ignore]
        public bool IsStudentWithManagedSchool => IsStudent && HasSchool && School.IsManaged;

        [JsonIgnore]
        [SQLite.Ignore]
        public bool IsStudentWithUnmanagedSchool => IsStudent && HasSchool && !School.IsManaged;

        [JsonIgnore]
        [SQLite.Ignore]
        public bool IsStudent => Type.Equals(UserType.Student);

        [JsonIgnore]
        [SQLite.Ignore]
        public bool IsTeacher => Type.Equals(UserType.Teacher);

        private UserType _type;
        [JsonProperty("type")]
        public UserType Type
        {
            get { return _type; }
            set
            {
                if (_type == value) return;

                _type = value;

                // Every role-derived flag is re-raised, because each one reads Type.
                RaisePropertyChanged(() => IsStudent);
                RaisePropertyChanged(() => IsStudentWithSchool);
                RaisePropertyChanged(() => IsStudentWithManagedSchool);
                RaisePropertyChanged(() => IsStudentWithUnmanagedSchool);
                RaisePropertyChanged(() => IsTeacher);
                RaisePropertyChanged(() => Type);
            }
        }

        private static User _currentUser;
        /// <summary>
        /// A separate flag lets an explicit null be told apart from never being set: before any
        /// assignment the getter throws, and after Current = null it returns null.
        /// </summary>
        private static bool _currentUserSet;

        public static User Current
        {
            get
            {
                if (!_currentUserSet)
                {
                    throw new Exception("User.Current has not been set yet");
                }

                return _currentUser;
            }
            set
            {
                _currentUser = value;
                _currentUserSet = true;
            }
        }

        /// <summary>
        /// Returns the cached user when one exists; otherwise it asks the store. The result goes
        /// through Current, so a null from the store marks Current as set to null, and the next
        /// call asks the store again.
        /// </summary>
        public static User GetCurrent(IUserStore userStore)
        {
            if (_currentUser != null) return _currentUser;

            try
            {
                var user = userStore.GetCurrentUser();
                Current = user;

                return user;
            }
            catch (Exception e)
            {
                // Any store failure is logged through a logger resolved from the MvvmCross
                // container and then swallowed; the caller just gets null.
                Mvx.IoCProvider.Resolve<ILogger<User>>().LogError("Caught exception whilst retrieving user: " + e.ToLongString());
            }

            return null;
        }
        
        public virtual void ApplyLocaleSettings()
        {
            var newCurrentCulture = CultureInfo.CurrentCulture;
            var newCurrentUICulture = CultureInfo.CurrentUICulture;

            // Cultures may be read-only, so a writable clone is taken before anything is changed.
            // The DateTimeFormat objects are checked separately, since a writable culture can
            // still hold a read-only format.
            if (CultureInfo.CurrentCulture.IsReadOnly)
            {
                newCurrentCulture = (CultureInfo)CultureInfo.CurrentCulture.Clone();
            }

            if (CultureInfo.CurrentUICulture.IsReadOnly)
            {
                newCurrentUICulture = (CultureInfo)CultureInfo.CurrentUICulture.Clone();
            }

            if (newCurrentCulture.DateTimeFormat.IsReadOnly)
            {
                newCurrentCulture.DateTimeFormat = (DateTimeFormatInfo)newCurrentCulture.DateTimeFormat.Clone();
            }

            if (newCurrentUICulture.DateTimeFormat.IsReadOnly)
            {
                newCurrentUICulture.DateTimeFormat = (DateTimeFormatInfo)newCurrentUICulture.DateTimeFormat.Clone();
            }

            newCurrentCulture.DateTimeFormat.FirstDayOfWeek = Settings.FirstDayOfWeek;
            newCurrentUICulture.DateTimeFormat.FirstDayOfWeek = Settings.FirstDayOfWeek;

            var pattern = newCurrentCulture.DateTimeFormat.LongDatePattern;

            // Only this exact pattern is rewritten. It gains a leading weekday name, and the day
            // loses its zero padding, so "05" becomes "5".
            if (pattern == "dd MMMM yyyy")
            {
                pattern = "dddd, d MMMM yyyy";
                newCurrentCulture.DateTimeFormat.LongDatePattern = pattern;
                newCurrentUICulture.DateTimeFormat.LongDatePattern = pattern;
            }

            // Assigns process-wide defaults rather than changing only the calling thread, so
            // threads without an explicitly set culture use these copies.
            CultureInfo.DefaultThreadCurrentCulture = newCurrentCulture;
            CultureInfo.DefaultThreadCurrentUICulture = newCurrentUICulture;
        }

        public override string ToString()
        {
            return FirstName + " " + LastName;
        }
    }
}
