using System.Threading.Tasks;

namespace FenleDor.Reminders
{
    public interface IReminderService
    {
        /// <summary>
        /// Replaces the scheduled reminders with the coming ones.
        /// </summary>
        Task RunAsync();
    }
}
