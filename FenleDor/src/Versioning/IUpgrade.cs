using System;
using System.Threading.Tasks;

namespace FenleDor.Versioning
{
    /// <summary>
    /// Moves stored data written by <see cref="FromVersion"/> to the form of <see cref="ToVersion"/>.
    /// </summary>
    public interface IUpgrade
    {
        Version FromVersion { get; }

        Version ToVersion { get; }

        /// <summary>
        /// False when there was nothing to upgrade.
        /// </summary>
        Task<bool> DoUpgradeAsync();
    }
}
