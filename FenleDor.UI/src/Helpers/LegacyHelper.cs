using System.Threading.Tasks;
using MvvmCross;
using FenleDor.Data;

namespace FenleDor.UI.Helpers
{
    public static class LegacyHelper
    {
        /// <summary>
        /// The old app-wide timetable settings still rule the classes that belong to no academic
        /// year or term, so they are offered only while such classes exist.
        /// </summary>
        public static Task<bool> NeedsTimetableSettings()
        {
            return Mvx.IoCProvider.Resolve<IClassRepository>().HasClassesWithoutSchedule();
        }
    }
}
