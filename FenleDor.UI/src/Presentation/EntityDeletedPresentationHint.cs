using MvvmCross.ViewModels;

namespace FenleDor.UI.Presentation
{
    /// <summary>
    /// An entity was deleted from the screen of ViewModel, which is taken away.
    /// </summary>
    public class EntityDeletedPresentationHint : MvxPresentationHint
    {
        private EntityDeletedPresentationHint(object entity, IMvxViewModel viewModel)
        {
            Entity = entity;
            ViewModel = viewModel;
        }

        public object Entity { get; }

        public IMvxViewModel ViewModel { get; }

        public static EntityDeletedPresentationHint ForEntity<T>(T entity, IMvxViewModel viewModel)
        {
            return new EntityDeletedPresentationHint(entity, viewModel);
        }
    }
}
