// Stand-in for MvvmCross's MvxFluentBindingDescriptionSet, written for this project.
using System.Collections.Generic;

namespace MvvmCross.Binding.BindingContext
{
    /// <summary>
    /// Collects bindings against the owner's binding context, whose DataContext is a TSource;
    /// Apply creates those not yet applied.
    /// </summary>
    public class MvxFluentBindingDescriptionSet<TOwner, TSource> where TOwner : class, IMvxBindingContextOwner
    {
        private readonly TOwner _owner;
        private readonly List<IMvxApplicable> _descriptions = new List<IMvxApplicable>();

        public MvxFluentBindingDescriptionSet(TOwner owner)
        {
            _owner = owner;
        }

        public MvxFluentBindingDescription<TTarget, TSource> Bind<TTarget>(TTarget target) where TTarget : class
        {
            var description = new MvxFluentBindingDescription<TTarget, TSource>(_owner, target);
            _descriptions.Add(description);
            return description;
        }

        public void Apply()
        {
            _descriptions.ForEach(description => description.Apply());
        }
    }
}
