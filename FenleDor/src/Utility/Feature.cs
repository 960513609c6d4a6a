namespace FenleDor.Utility
{
    /// <summary>
    /// Members take the values 0 to 15 in declaration order, so inserting one renumbers every later
    /// member.
    /// </summary>
    public enum Feature
    {
        Classes,
        Subjects,
        SubjectManagement,
        AcademicYears,
        AcademicSchedules,
        MultipleScheduleYears,
        JoinClasses,
        TeacherClasses,
        CustomizableDashboard,
        CustomizeDashboard,
        ExtendedColors,
        ExtraColors,
        SubjectExtendedColors,
        UserColors,
        ColorPriority,
        Mix
    }
}
