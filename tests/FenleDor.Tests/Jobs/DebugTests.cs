using System;
using System.Linq;
using FenleDor.Authorization;
using MvvmCross;
using Xunit;

namespace FenleDor.Tests.Jobs
{
    [Collection(JobHost.Collection)]
    public class DebugTests
    {
        [Fact]
        public async System.Threading.Tasks.Task Dbg()
        {
            using (var host = new JobHost())
            {
                try
                {
                    var r = await Mvx.IoCProvider.Resolve<IAuthorizationService>().AuthorizeCredentials("tomas@example.org", "battery staple");
                    var log = "OK " + r.IsAuthorized;
                    await Mvx.IoCProvider.Resolve<FenleDor.Data.Store.IDataStore>().TruncateAllAsync(); log += " trunc";
                    await Mvx.IoCProvider.Resolve<FenleDor.Data.IStorageProvider>().RemoveFilesAsync(); log += " rm";
                    await Mvx.IoCProvider.Resolve<FenleDor.Data.IUserStore>().PersistUserAsync(r.User); log += " persist";
                    System.IO.File.WriteAllText("/tmp/jobs-first-half.rln4/dbg.txt", log);
                    var state = await Mvx.IoCProvider.Resolve<FenleDor.UI.IAppStateManager>().GetStateAsync(); log += " state";
                    state.SetUser(r.User);
                    System.IO.File.WriteAllText("/tmp/jobs-first-half.rln4/dbg.txt", log);
                    await host.Navigation.ChangePresentation(new FenleDor.UI.Presentation.AuthorizedPresentationHint()); log += " hint";
                    System.IO.File.WriteAllText("/tmp/jobs-first-half.rln4/dbg.txt", log);
                    Mvx.IoCProvider.GetSingleton<FenleDor.Sync.ISyncService>().Reset(); log += " reset";
                    Mvx.IoCProvider.GetSingleton<FenleDor.Sync.ISyncService>().TrySync(); log += " sync";
                    System.IO.File.WriteAllText("/tmp/jobs-first-half.rln4/dbg.txt", log);
                }
                catch (Exception e)
                {
                    System.IO.File.AppendAllText("/tmp/jobs-first-half.rln4/dbg.txt", e.ToString());
                }
            }
        }
    }
}
