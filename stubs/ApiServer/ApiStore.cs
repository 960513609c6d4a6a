// Part of the stand-in for the planner's web API: its accounts, schools and what users push,
// loaded from seed.json and kept in memory. Every stored change takes the next value of one clock,
// which is the sync timestamp clients send back.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Http;

namespace ApiServer
{
    public class ApiStore
    {
        private readonly object _lock = new object();
        private readonly JsonArray _accounts;
        private readonly JsonArray _schools;
        private readonly Dictionary<string, JsonObject> _tokens = new Dictionary<string, JsonObject>();
        private readonly Dictionary<(int UserId, string Table), Dictionary<string, JsonObject>> _rows = new Dictionary<(int, string), Dictionary<string, JsonObject>>();
        private long _clock;

        public ApiStore(string seedJson)
        {
            var seed = JsonNode.Parse(seedJson);
            _accounts = seed["accounts"].AsArray();
            _schools = seed["schools"].AsArray();
            App = seed["app"].AsObject();
        }

        /// <summary>
        /// The lowest app version the API still serves and the date by which older versions must
        /// update.
        /// </summary>
        public JsonObject App { get; }

        public JsonObject FindByEmail(string email)
        {
            return Accounts.FirstOrDefault(x => string.Equals((string)x["user"]["email"], email, StringComparison.OrdinalIgnoreCase));
        }

        public JsonObject FindByPassword(string email, string password)
        {
            var account = FindByEmail(email);

            if (account == null || password == null) return null;

            var hash = Rfc2898DeriveBytes.Pbkdf2(Encoding.UTF8.GetBytes(password), Encoding.UTF8.GetBytes((string)account["password_salt"]), 10000, HashAlgorithmName.SHA256, 32);

            return Convert.ToHexString(hash).Equals((string)account["password_hash"], StringComparison.OrdinalIgnoreCase) ? account : null;
        }

        public JsonObject FindByExternalToken(string kind, string token)
        {
            return Accounts.FirstOrDefault(x => x[kind].AsArray().Any(t => (string)t == token));
        }

        public string IssueToken(JsonObject account)
        {
            var token = Convert.ToHexString(RandomNumberGenerator.GetBytes(24));

            lock (_lock) _tokens[token] = account;

            return token;
        }

        public JsonObject FindByToken(string token)
        {
            lock (_lock) return token != null && _tokens.TryGetValue(token, out var account) ? account : null;
        }

        public void RevokeToken(string token)
        {
            lock (_lock) _tokens.Remove(token);
        }

        public JsonObject FindSchool(JsonObject account, int id)
        {
            return account["user"]["school"]?["id"]?.GetValue<int>() == id
                ? _schools.Select(x => x.AsObject()).FirstOrDefault(x => (int)x["id"] == id)
                : null;
        }

        public JsonNode SetupUser(JsonObject account, JsonObject settings)
        {
            lock (_lock)
            {
                var user = account["user"];
                user["setup_at"] = DateTime.UtcNow.ToString("o");
                if (settings != null) user["settings"] = settings.DeepClone();
                account["user_timestamp"] = ++_clock;

                return user.DeepClone();
            }
        }

        public void AddPushToken(JsonObject account, string registrationId)
        {
            lock (_lock)
            {
                var tokens = (account["push_tokens"] ??= new JsonArray()).AsArray();
                if (!tokens.Any(x => (string)x == registrationId)) tokens.Add(registrationId);
            }
        }

        /// <summary>
        /// Stores the pushed rows (a school teacher's subjects and classes are also her school's; a
        /// school student's class tells that she joined or left it), user settings and timetable
        /// settings, then answers with every row of the user's tables stored after the client's
        /// timestamp (the pushed ones included), and the user and the timetable settings when they
        /// changed since then.
        /// </summary>
        public JsonObject Sync(JsonObject account, JsonObject body)
        {
            lock (_lock)
            {
                var userId = (int)account["user"]["id"];
                var since = long.TryParse((string)body["timestamp"], out var t) ? t : 0;
                var school = FindSchool(account, (int?)account["user"]["school"]?["id"] ?? 0);

                foreach (var (table, rows) in body["tables"]?.AsObject() ?? new JsonObject())
                {
                    foreach (var row in rows.AsArray().Select(x => x.DeepClone().AsObject()))
                    {
                        row["timestamp"] = (++_clock).ToString();
                        if (school != null && (string)account["user"]["type"] == "Teacher" && (table == "subjects" || table == "classes")) Share(school, table, row, userId);
                        else if (school != null && table == "classes") Join(school, row, userId);
                        Table(userId, table)[(string)row["guid"]] = row;
                    }
                }

                if (body["user_settings"] is JsonObject settings)
                {
                    account["user"]["settings"] = settings.DeepClone();
                    account["user_timestamp"] = ++_clock;
                }

                if (body["timetable_settings"] is JsonObject timetable)
                {
                    account["timetable_settings"] = timetable.DeepClone();
                    account["timetable_timestamp"] = ++_clock;
                }

                var changed = new JsonObject();
                foreach (var table in _rows.Where(x => x.Key.UserId == userId))
                {
                    changed[table.Key.Table] = new JsonArray(table.Value.Values.Where(x => long.Parse((string)x["timestamp"]) > since).Select(x => x.DeepClone()).ToArray());
                }

                var response = new JsonObject { ["timestamp"] = _clock.ToString(), ["tables"] = changed };
                if ((long?)account["user_timestamp"] > since) response["user"] = account["user"].DeepClone();
                if ((long?)account["timetable_timestamp"] > since) response["timetable_settings"] = account["timetable_settings"].DeepClone();

                return response;
            }
        }

        /// <summary>
        /// The school's classes that match, narrowed to the schedule_guid when one is given (a class
        /// with no year or term is kept); with_related_data adds each class's subject.
        /// </summary>
        public static JsonArray Classes(JsonObject school, IQueryCollection query, Func<JsonObject, bool> match)
        {
            var schedule = (string)query["schedule_guid"];
            var classes = school["classes"].AsArray().Select(x => x.DeepClone().AsObject())
                .Where(match)
                .Where(x => schedule == null || (x["year_guid"] == null && x["term_guid"] == null) || (string)x["year_guid"] == schedule || (string)x["term_guid"] == schedule)
                .ToList();

            if (query["with_related_data"] == "true")
            {
                foreach (var c in classes)
                {
                    c["subject"] = school["subjects"].AsArray().FirstOrDefault(s => (string)s["guid"] == (string)c["subject_guid"])?.DeepClone();
                }
            }

            return new JsonArray(classes.ToArray<JsonNode>());
        }

        /// <summary>
        /// The school's students that the class lists; null when the school has no such class.
        /// </summary>
        public static JsonArray Students(JsonObject school, string classGuid)
        {
            var ids = school["classes"].AsArray().FirstOrDefault(x => (string)x["guid"] == classGuid)?["student_ids"].AsArray().Select(x => (int)x).ToList();

            return ids == null ? null : new JsonArray(school["students"].AsArray().Where(x => ids.Contains((int)x["id"])).Select(x => x.DeepClone()).ToArray());
        }

        /// <summary>
        /// The teacher's row takes the school's id and replaces the school's copy, a class with its
        /// teacher and the students who joined it; a deleted one leaves the school.
        /// </summary>
        private static void Share(JsonObject school, string table, JsonObject row, int userId)
        {
            row["school_id"] = (int)school["id"];
            var rows = school[table].AsArray();
            var old = rows.FirstOrDefault(x => (string)x["guid"] == (string)row["guid"]);
            var shared = row.DeepClone().AsObject();

            if (table == "classes")
            {
                shared["teacher"] = school["teachers"].AsArray().FirstOrDefault(x => (int)x["id"] == userId)?.DeepClone();
                shared["student_ids"] = old?["student_ids"].DeepClone() ?? new JsonArray();
            }

            rows.Remove(old);
            if (row["deleted_at"] == null) rows.Add(shared);
        }

        /// <summary>
        /// A student joins a school class by syncing it and leaves it by deleting it.
        /// </summary>
        private static void Join(JsonObject school, JsonObject row, int userId)
        {
            var students = school["classes"].AsArray().FirstOrDefault(x => (string)x["guid"] == (string)row["guid"])?["student_ids"].AsArray();
            if (students == null) return;

            students.Remove(students.FirstOrDefault(x => (int)x == userId));
            if (row["deleted_at"] == null) students.Add(userId);
        }

        private IEnumerable<JsonObject> Accounts => _accounts.Select(x => x.AsObject());

        private Dictionary<string, JsonObject> Table(int userId, string table)
        {
            if (!_rows.TryGetValue((userId, table), out var rows)) _rows[(userId, table)] = rows = new Dictionary<string, JsonObject>();

            return rows;
        }
    }
}
