using System;
using System.Threading.Tasks;

namespace FenleDor.Versioning
{
    public interface IUpgradeService
    {
        Version CurrentAppVersion { get; }

        /// <summary>
        /// The version that last ran on this device; null on the first run.
        /// </summary>
        Version PreviousAppVersion { get; }

        bool RequiresUpgrade { get; }

        Task DoUpgradeAsync();

        Task ForceCurrentVersionAsync();
    }
}
