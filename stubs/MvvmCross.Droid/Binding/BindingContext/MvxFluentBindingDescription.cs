// Stand-in for MvvmCross's MvxFluentBindingDescription, written for this project.
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using MvvmCross.Binding.Bindings;

namespace MvvmCross.Binding.BindingContext
{
    /// <summary>
    /// One binding of a target in a binding set; Apply creates it once.
    /// </summary>
    public class MvxFluentBindingDescription<TTarget, TSource> : IMvxApplicable where TTarget : class
    {
        private readonly IMvxBindingContextOwner _owner;
        private readonly TTarget _target;
        private readonly MvxBindingDescription _description = new MvxBindingDescription();
        private bool _applied;

        public MvxFluentBindingDescription(IMvxBindingContextOwner owner, TTarget target)
        {
            _owner = owner;
            _target = target;
        }

        public MvxFluentBindingDescription<TTarget, TSource> For(string targetName)
        {
            _description.TargetName = targetName;
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> For(Expression<Func<TTarget, object>> targetProperty)
        {
            return For(PathOf(targetProperty));
        }

        public MvxFluentBindingDescription<TTarget, TSource> To(string sourcePath)
        {
            _description.SourcePath = sourcePath;
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> To(Expression<Func<TSource, object>> sourceProperty)
        {
            return To(PathOf(sourceProperty));
        }

        public MvxFluentBindingDescription<TTarget, TSource> WithConversion(string converterName, object converterParameter = null)
        {
            _description.ConverterName = converterName;
            _description.ConverterParameter = converterParameter;
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> WithFallback(object fallbackValue)
        {
            _description.FallbackValue = fallbackValue;
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> OneWay()
        {
            _description.Mode = MvxBindingMode.OneWay;
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> TwoWay()
        {
            _description.Mode = MvxBindingMode.TwoWay;
            return this;
        }

        public void Apply()
        {
            if (_applied) return;

            _applied = true;
            MvxBinder.Bind(_owner.BindingContext, _target, _description);
        }

        /// <summary>
        /// The dotted member path of x => x.A.B ("A.B"); empty for x => x.
        /// </summary>
        private static string PathOf(LambdaExpression expression)
        {
            var names = new List<string>();
            // Only a chain of member accesses is read, so x => x.Days[0] or a method call ends the
            // walk and gives a shorter or empty path with no error, whereas MvvmCross's property
            // expression parser reads indexers and throws on expressions it cannot read.
            var current = expression.Body is UnaryExpression unary ? unary.Operand : expression.Body;

            while (current is MemberExpression member)
            {
                names.Insert(0, member.Member.Name);
                current = member.Expression;
            }

            return string.Join(".", names);
        }
    }
}
