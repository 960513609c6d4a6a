/*
 * Task kinds with explicit numbers; Task.IsRevision tests for Revision.
 */
namespace FenleDor.Data
{
    public enum TaskType
    {
        Homework = 0,
        Revision = 1,
        Reminder = 2
    }
}
