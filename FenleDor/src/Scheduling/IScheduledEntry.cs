using FenleDor.Data;

namespace FenleDor.Scheduling
{
    /// <summary>
    ///     Something that takes place on the agenda: a <see cref="ScheduledClass"/> or an
    ///     <see cref="Exam"/>.
    /// </summary>
    public interface IScheduledEntry
    {
        Subject Subject { get; }
    }
}
