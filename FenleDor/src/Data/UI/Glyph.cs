/*
 * Maps each named UI glyph to a single character code stored as the enum value, so casting a
 * member to char yields the character for that glyph.
 */
namespace FenleDor.Data.UI
{
    public enum Glyph
    {
        Dashboard   = '\ue016',
        Calendar    = '\ue01A',
        Schedule    = '\ue01C',
        Subject     = '\ue005',
        Class       = '\ue019',
        Task        = '\ue004',
        Exam        = '\ue012',
        Search      = '\ue008',
        Settings    = '\ue018',
        Delete      = '\ue015',
        Time        = '\ue002',
        Location    = '\ue00F',
        Seat        = '\ue007',
        Teacher     = '\ue001',
        Attention   = '\ue01B',
        Tick        = '\ue003',
        Progress    = '\ue01D',
        ClassGroup  = '\ue01F',
        Student     = '\ue021',
        School      = '\ue020',
        Holiday     = '\ue023',
        Pushes      = '\ue009',
        Notification = '\ue00D',
        Today       = '\ue022',
        All         = '\ue024',
        /// <summary>
        /// Tasks and Exams share their values with Task and Exam, so converting either value to a
        /// string may return either name.
        /// </summary>
        Tasks       = Task,
        Exams       = Exam
    }
}
