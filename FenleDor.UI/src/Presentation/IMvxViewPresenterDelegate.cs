/*
 * Declares a contract for registering typed handlers for MvvmCross presentation hints and for
 * passing a hint on to be handled.
 */
using System;
using MvvmCross.ViewModels;

namespace FenleDor.UI.Presentation
{
    public interface IMvxViewPresenterDelegate
	{
		void AddPresentationHintHandler<THint>(Action<THint> handler)
			where THint : MvxPresentationHint;

		bool TryAddPresentationHintHandler<THint>(Action<THint> handler)
			where THint : MvxPresentationHint;

		bool HandleChangePresentation(MvxPresentationHint hint);
    }
}
