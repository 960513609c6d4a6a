// Stand-in for MvvmCross's MvxViewDispatcher, written for this project.
using System;
using System.Threading.Tasks;
using MvvmCross.Base;
using MvvmCross.Presenters;
using MvvmCross.ViewModels;

namespace MvvmCross.Views
{
    /// <summary>
    /// Hands requests and hints to the view presenter on the main thread; errors reach the caller.
    /// </summary>
    public class MvxViewDispatcher : IMvxViewDispatcher
    {
        private readonly IMvxViewPresenter _presenter;

        public MvxViewDispatcher(IMvxViewPresenter presenter)
        {
            _presenter = presenter;
        }

        public virtual Task<bool> ShowViewModel(MvxViewModelRequest request)
        {
            return OnMainThread(() => _presenter.Show(request));
        }

        public virtual Task<bool> ChangePresentation(MvxPresentationHint hint)
        {
            return OnMainThread(() => hint is MvxClosePresentationHint close
                ? _presenter.Close(close.ViewModelToClose)
                : _presenter.ChangePresentation(hint));
        }

        private static async Task<bool> OnMainThread(Func<Task<bool>> presenterCall)
        {
            var result = false;
            await MvxMainThreadAsyncDispatcher.Current.ExecuteOnMainThreadAsync(async () => result = await presenterCall(), false);
            return result;
        }
    }
}
