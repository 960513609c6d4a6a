/*
 * Lets callers register presentation hint handlers on any presenter that exposes a delegate,
 * without knowing the concrete presenter type.
 */
using System;
using MvvmCross.ViewModels;
using MvvmCross.Presenters;

namespace FenleDor.UI.Presentation
{
    public interface IMvxViewPresenterWithDelegate : IMvxViewPresenter
    {
        MvxViewPresenterDelegate Delegate { get; }
    }

    public static class MvxViewPresenterWithDelegateExtensions
    {
        public static void AddPresentationHintHandler<THint>(this IMvxViewPresenterWithDelegate viewPresenter, Action<THint> action) where THint : MvxPresentationHint
        {
            viewPresenter.Delegate.AddPresentationHintHandler(action);
        }
    }
}
