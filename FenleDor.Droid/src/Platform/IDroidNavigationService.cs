using Android.Views;
using AndroidX.Core.App;
using FenleDor.Data;
using FenleDor.Scheduling;
using FenleDor.UI;

namespace FenleDor.Droid.Platform
{
    /// <summary>
    /// Navigation with Android transitions: opens entries and entities animated from the view
    /// that was tapped.
    /// </summary>
    public interface IDroidNavigationService : INavigationService
    {
        void ViewEntry(AgendaEntry entry, View transitionFromView);

        void ViewEntry(AgendaEntry entry, ActivityOptionsCompat options);

        void ViewEntity<T>(T entity, View transitionFromView) where T : SubjectDependentEntity;
    }
}
