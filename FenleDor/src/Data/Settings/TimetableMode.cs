/*
 * Three timetable modes with the explicit values 0, 1 and 2.
 */
namespace FenleDor.Data.Settings
{
    public enum TimetableMode
    {
        Fixed = 0,
        WeekRotation = 1,
        DayRotation = 2
    }
}
