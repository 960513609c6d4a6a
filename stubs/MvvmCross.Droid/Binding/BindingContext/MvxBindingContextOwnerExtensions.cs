// Stand-in for MvvmCross's binding-context-owner extensions, written for this project.
using MvvmCross.Binding.Bindings;

namespace MvvmCross.Binding.BindingContext
{
    public static class MvxBindingContextOwnerExtensions
    {
        public static MvxFluentBindingDescriptionSet<TOwner, TSource> CreateBindingSet<TOwner, TSource>(this TOwner owner) where TOwner : class, IMvxBindingContextOwner
        {
            return new MvxFluentBindingDescriptionSet<TOwner, TSource>(owner);
        }

        public static void ClearAllBindings(this IMvxBindingContextOwner owner)
        {
            owner.BindingContext?.ClearAllBindings();
        }

        /// <summary>
        /// Binds the target in the owner's binding context from MvxBind text such as
        /// "Text SelectedScheduleText".
        /// </summary>
        public static void Bind(this object target, IMvxBindingContextOwner owner, string bindingText)
        {
            foreach (var description in MvxBindingDescriptionParser.Parse(bindingText))
            {
                MvxBinder.Bind(owner.BindingContext, target, description);
            }
        }
    }
}
