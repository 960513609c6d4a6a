// Stand-in for MvvmCross's IMvxIoCProvider, written for this project.
using System;

namespace MvvmCross.IoC
{
    public interface IMvxIoCProvider
    {
        bool CanResolve<T>() where T : class;

        bool CanResolve(Type type);

        T Resolve<T>() where T : class;

        object Resolve(Type type);

        bool TryResolve<T>(out T resolved) where T : class;

        bool TryResolve(Type type, out object resolved);

        T GetSingleton<T>() where T : class;

        T IoCConstruct<T>() where T : class;

        object IoCConstruct(Type type);

        /// <summary>
        /// A new TTo for every resolve of TFrom.
        /// </summary>
        void RegisterType<TFrom, TTo>() where TFrom : class where TTo : TFrom;

        /// <summary>
        /// As RegisterType&lt;TFrom, TTo&gt;; also takes open generic definitions such as ILogger&lt;&gt;.
        /// </summary>
        void RegisterType(Type tFrom, Type tTo);

        void RegisterSingleton<TInterface>(TInterface theObject) where TInterface : class;

        /// <summary>
        /// The factory runs on the first resolve; its result is then kept.
        /// </summary>
        void RegisterSingleton<TInterface>(Func<TInterface> theConstructor) where TInterface : class;

        TInterface ConstructAndRegisterSingleton<TInterface, TType>() where TInterface : class where TType : TInterface;

        void LazyConstructAndRegisterSingleton<TInterface, TType>() where TInterface : class where TType : TInterface;
    }
}
