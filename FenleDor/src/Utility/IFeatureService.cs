using System.Threading;
using System.Threading.Tasks;

namespace FenleDor.Utility
{
    public interface IFeatureService
    {
        /// <summary>
        /// The token defaults to none, so callers may leave it out.
        /// </summary>
        Task<bool> CanUseFeatureAsync(Feature feature, CancellationToken cancellationToken = default);
    }
}
