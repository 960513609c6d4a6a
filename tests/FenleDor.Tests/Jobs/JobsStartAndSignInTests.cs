using FenleDor.UI.ViewModels;
using Xunit;

namespace FenleDor.Tests.Jobs
{
    [Collection(JobHost.Collection)]
    public class JobsStartAndSignInTests
    {
        [Fact]
        public void Job01_AFreshInstallStartsOnSignIn()
        {
            using (var host = new JobHost())
            {
                Assert.IsType<SignInViewModel>(host.Shown);
            }
        }
    }
}
