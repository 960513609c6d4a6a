using System.Linq;
using System.Threading.Tasks;
using FenleDor.Data;

namespace FenleDor.Authorization
{
	/// <summary>
	/// A platform dependant provider for managing authorization against external services
	/// </summary>
	public interface IAuthorizationProvider
	{
		/// <summary>
		/// Gets the current device information
		/// </summary>
		/// <remarks>
		/// This is a platform-dependant provider so will return information dependant on the platform
		/// on which this is called from.
		/// </remarks>
		Task<Device> GetDeviceInformationAsync();

		/// <summary>
		/// Perform OAuth authorization through authentication provider.
		/// </summary>
		Task<OAuthAuthorizationResult> PerformOAuthAuthorizationAsync(AuthenticationProvider provider);
	}

	/// <summary>
	/// Outcome of an OAuth sign-in. Success is 0, so a default or unset status reads as Success.
	/// </summary>
	public enum OAuthAuthorizationStatus
	{
		Success,
		/// <summary>
		/// The sign-in failed on an HTTP or network error.
		/// </summary>
		ErrorHttp,
		/// <summary>
		/// The user cancelled the sign-in.
		/// </summary>
		UserCancel
	}
}
