using System.Threading.Tasks;

namespace FenleDor.UI.Bootstrap
{
    /// <summary>
    /// Work an app runs once the user is known (after sign-in or a data upgrade).
    /// </summary>
    public interface IBootstrapAction
    {
        Task RunAsync();
    }
}
