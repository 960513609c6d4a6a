// Stand-in for MvvmCross's static Mvx entry point, written for this project.
using MvvmCross.Base;
using MvvmCross.IoC;

namespace MvvmCross
{
    public static class Mvx
    {
        /// <summary>
        /// The process-wide container; made on first use when MvxIoCProvider.Initialize was not called.
        /// </summary>
        public static IMvxIoCProvider IoCProvider => MvxSingleton<IMvxIoCProvider>.Instance ?? MvxIoCProvider.Initialize();
    }
}
