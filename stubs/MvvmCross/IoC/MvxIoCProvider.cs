// Stand-in for MvvmCross's IoC container, written for this project: constructor injection, per-resolve types and lazy singletons.
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using MvvmCross.Base;

namespace MvvmCross.IoC
{
    public class MvxIoCProvider : MvxSingleton<IMvxIoCProvider>, IMvxIoCProvider
    {
        private static readonly object InitializeLock = new object();

        private readonly ConcurrentDictionary<Type, Func<object>> _resolvers = new ConcurrentDictionary<Type, Func<object>>();
        private readonly ConcurrentDictionary<Type, Type> _openGenerics = new ConcurrentDictionary<Type, Type>();

        protected MvxIoCProvider()
        {
            RegisterSingleton<IMvxIoCProvider>(this);
        }

        /// <summary>
        /// Makes the process-wide container unless one exists, and returns it.
        /// </summary>
        public static IMvxIoCProvider Initialize()
        {
            lock (InitializeLock)
            {
                return Instance ?? new MvxIoCProvider();
            }
        }

        public bool CanResolve<T>() where T : class => CanResolve(typeof(T));

        public bool CanResolve(Type type) => FindResolver(type) != null;

        public T Resolve<T>() where T : class => (T)Resolve(typeof(T));

        public object Resolve(Type type)
        {
            // Throws InvalidOperationException; MvvmCross throws MvxIoCResolveException for a type
            // it cannot resolve.
            var resolver = FindResolver(type) ?? throw new InvalidOperationException("Failed to resolve type " + type.FullName);
            return resolver();
        }

        public bool TryResolve<T>(out T resolved) where T : class
        {
            var found = TryResolve(typeof(T), out var value);
            resolved = (T)value;
            return found;
        }

        public bool TryResolve(Type type, out object resolved)
        {
            var resolver = FindResolver(type);
            resolved = resolver?.Invoke();
            return resolver != null;
        }

        public T GetSingleton<T>() where T : class => Resolve<T>();

        public T IoCConstruct<T>() where T : class => (T)IoCConstruct(typeof(T));

        /// <summary>
        /// Uses the public constructor with the most parameters that the container can all supply
        /// (a parameter with a default value may stay unsupplied).
        /// </summary>
        public object IoCConstruct(Type type)
        {
            // Falls back to a shorter constructor when a longer one cannot be supplied; MvvmCross
            // takes only the constructor with the most parameters and throws on any parameter it
            // cannot resolve.
            var constructor = type.GetConstructors()
                .OrderByDescending(c => c.GetParameters().Length)
                .FirstOrDefault(c => c.GetParameters().All(p => p.HasDefaultValue || CanResolve(p.ParameterType)))
                ?? throw new InvalidOperationException("No constructor of " + type.FullName + " can be supplied from the container");

            var arguments = constructor.GetParameters()
                .Select(p => CanResolve(p.ParameterType) ? Resolve(p.ParameterType) : p.DefaultValue)
                .ToArray();

            return constructor.Invoke(BindingFlags.DoNotWrapExceptions, null, arguments, null);
        }

        public void RegisterType<TFrom, TTo>() where TFrom : class where TTo : TFrom => RegisterType(typeof(TFrom), typeof(TTo));

        public void RegisterType(Type tFrom, Type tTo)
        {
            if (tFrom.IsGenericTypeDefinition)
            {
                _openGenerics[tFrom] = tTo;
                return;
            }

            _resolvers[tFrom] = () => IoCConstruct(tTo);
        }

        public void RegisterSingleton<TInterface>(TInterface theObject) where TInterface : class
        {
            _resolvers[typeof(TInterface)] = () => theObject;
        }

        public void RegisterSingleton<TInterface>(Func<TInterface> theConstructor) where TInterface : class
        {
            RegisterLazy(typeof(TInterface), theConstructor);
        }

        public TInterface ConstructAndRegisterSingleton<TInterface, TType>() where TInterface : class where TType : TInterface
        {
            var instance = (TInterface)IoCConstruct(typeof(TType));
            RegisterSingleton(instance);
            return instance;
        }

        public void LazyConstructAndRegisterSingleton<TInterface, TType>() where TInterface : class where TType : TInterface
        {
            RegisterLazy(typeof(TInterface), () => IoCConstruct(typeof(TType)));
        }

        /// <summary>
        /// Builds once, on the first resolve; a failed build is tried again on the next resolve.
        /// </summary>
        private void RegisterLazy(Type type, Func<object> factory)
        {
            var gate = new object();
            object instance = null;
            _resolvers[type] = () =>
            {
                lock (gate)
                {
                    return instance ??= factory();
                }
            };
        }

        private Func<object> FindResolver(Type type)
        {
            if (_resolvers.TryGetValue(type, out var resolver)) return resolver;

            if (type.IsGenericType && _openGenerics.TryGetValue(type.GetGenericTypeDefinition(), out var openTo))
            {
                var closedTo = openTo.MakeGenericType(type.GetGenericArguments());
                return () => IoCConstruct(closedTo);
            }

            return null;
        }
    }
}
