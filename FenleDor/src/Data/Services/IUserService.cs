using System.Threading.Tasks;
using FenleDor.Data.Settings;

namespace FenleDor.Data.Services
{
    public interface IUserService
    {
        /// <summary>
        /// Marks the account as set up with the API, saving the given settings (none when the
        /// user skipped them), and stores the user it returns.
        /// </summary>
        System.Threading.Tasks.Task SetupUser(UserSettings settings = null);

        /// <summary>
        /// Syncs, then forgets the account and wipes its local data. Without force a failed sync
        /// throws SignOutException and nothing is wiped.
        /// </summary>
        System.Threading.Tasks.Task SignOutAsync(bool force);
    }
}
