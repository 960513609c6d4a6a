// Stand-in for MvvmCross's MvxApplication, written for this project.
namespace MvvmCross.ViewModels
{
    public abstract class MvxApplication
    {
        /// <summary>
        /// Registers the app's services; the platform setup calls it once.
        /// </summary>
        public virtual void Initialize() { }

        protected void RegisterAppStart(IMvxAppStart appStart)
        {
            Mvx.IoCProvider.RegisterSingleton(appStart);
        }

        /// <summary>
        /// The app start is built through the container on first resolve of IMvxAppStart.
        /// </summary>
        protected void RegisterCustomAppStart<TAppStart>() where TAppStart : class, IMvxAppStart
        {
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IMvxAppStart, TAppStart>();
        }
    }
}
