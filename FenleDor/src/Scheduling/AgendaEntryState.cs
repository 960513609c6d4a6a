/*
 * Marks an agenda entry as past, current or future.
 */
namespace FenleDor.Scheduling
{
    public enum AgendaEntryState
    {
        Past,
        Current,
        Future
    }
}
