using System;
using System.Threading.Tasks;
using MvvmCross;
using FenleDor.Data;

namespace FenleDor.Versioning.Shared
{
    /// <summary>
    /// A school has carried its logo (has_logo and the logo's variants) since 5.0.9. The stored
    /// user is read and written again, so its school is stored in that shape; the logo itself
    /// comes with the user from the API.
    /// </summary>
    public abstract class SchoolLogoUpgrade : IUpgrade
    {
        public abstract Version FromVersion { get; }
        public abstract Version ToVersion { get; }

        public async Task<bool> DoUpgradeAsync()
        {
            var userStore = Mvx.IoCProvider.Resolve<IUserStore>();
            var user = userStore.GetCurrentUser();

            if (user?.School == null) return false;

            await userStore.PersistUserAsync(user);

            return true;
        }
    }
}
