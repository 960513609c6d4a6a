using System.Threading;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using FenleDor.Data;

namespace FenleDor.Utility
{
    /// <summary>
    /// Decides from the signed-in account what the user may use. The paid features come with a
    /// managed school (the school's plan covers its members); school classes need a school that
    /// shares them. Nothing on the device can grant more.
    /// </summary>
    public class FeatureService : IFeatureService
    {
        private readonly IUserStore _userStore;

        public FeatureService(IUserStore userStore)
        {
            _userStore = userStore;
        }

        public Task<bool> CanUseFeatureAsync(Feature feature, CancellationToken cancellationToken = default)
        {
            var user = _userStore.GetCurrentUser();

            return Task.FromResult(user != null && CanUse(user, feature));
        }

        private static bool CanUse(User user, Feature feature)
        {
            switch (feature)
            {
                case Feature.Classes:
                case Feature.Subjects:
                case Feature.SubjectManagement:
                case Feature.AcademicYears:
                case Feature.AcademicSchedules:
                    return true;
                case Feature.JoinClasses:
                    return user.IsStudent && user.HasSchool && user.School.ClassSharingEnabled;
                case Feature.TeacherClasses:
                    return user.IsStudentWithManagedSchool;
                default:
                    return user.HasSchool && user.School.IsManaged;
            }
        }
    }
}
