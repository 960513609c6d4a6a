using System;
using System.Threading.Tasks;
using MvvmCross;
using FenleDor.Data;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace FenleDor.Versioning.Shared
{
    /// <summary>
    /// Teacher sharing brought the user's school (whose teachers share their classes). A user file
    /// written before it has no "school", which <see cref="UserStore"/> reads on every start, so
    /// the school is added as none; the API sends the real one with the user.
    /// </summary>
    public abstract class TeacherSharingUpgrade : IUpgrade
    {
        public abstract Version FromVersion { get; }
        public abstract Version ToVersion { get; }

        public async Task<bool> DoUpgradeAsync()
        {
            var storageProvider = Mvx.IoCProvider.Resolve<IStorageProvider>();
            var json = await storageProvider.LoadFileContentsAsync("User.json");

            if (String.IsNullOrEmpty(json)) return false;

            var user = JObject.Parse(json);

            if (user.Property("school") != null) return false;

            user["school"] = null;

            await storageProvider.WriteFileContentsAsync("User.json", user.ToString(Formatting.None));

            return true;
        }
    }
}
