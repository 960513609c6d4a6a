/*
 * Maps each hint type to one handler. Hints the presenter receives can be routed here, and the
 * caller learns whether any handler took them.
 */
using System;
using System.Collections.Generic;
using MvvmCross.Presenters;
using MvvmCross.ViewModels;

namespace FenleDor.UI.Presentation
{
    public class MvxViewPresenterDelegate
    {
        private readonly Dictionary<Type, Action<MvxPresentationHint>> _presentationHintHandlers = new Dictionary<Type, Action<MvxPresentationHint>>();

        public MvxViewPresenterDelegate()
        {
        }

        public void AddPresentationHintHandler<THint>(Action<THint> action) where THint : MvxPresentationHint
        {
            // Keyed by the exact hint type, so adding a second handler for the same type replaces
            // the first. The wrapper casts back to THint, which is safe because lookup uses the
            // same type.
            this._presentationHintHandlers[typeof(THint)] = (hint) => action((THint)hint);
        }

        public bool HandleChangePresentation(MvxPresentationHint hint)
        {
            Action<MvxPresentationHint> action;

            // Lookup uses the runtime type, so a hint subclass does not reach a handler registered
            // for its base type. It returns false and the caller must handle that hint.
            if (this._presentationHintHandlers.TryGetValue(hint.GetType(), out action))
            {
                action(hint);
                return true;
            }

            return false;
        }
    }
}
