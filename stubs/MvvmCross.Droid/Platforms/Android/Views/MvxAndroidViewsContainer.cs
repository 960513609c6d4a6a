// Stand-in for MvvmCross's Android views container and view model request translation, written for this project.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Content;
using MvvmCross.ViewModels;
using MvvmCross.Views;

namespace MvvmCross.Platforms.Android.Views
{
    /// <summary>
    /// Knows which view shows which view model: a view of the view assemblies (an IMvxView) shows
    /// the view model named as a generic argument of its base types (SignInView :
    /// MvxActivity&lt;SignInViewModel&gt;), or else the view model whose name is the view's name
    /// plus "Model" (WelcomeView shows WelcomeViewModel). Requests travel in intents as JSON from
    /// IMvxNavigationSerializer; a request's view model instance is kept here under a key that
    /// the intent carries.
    /// </summary>
    public class MvxAndroidViewsContainer : IMvxAndroidViewModelRequestTranslator, IMvxAndroidViewModelLoader
    {
        internal const string ViewModelInstanceKey = "MvxViewModelInstanceKey";

        private readonly IMvxNavigationSerializer _serializer;
        private readonly IMvxViewModelLoader _viewModelLoader;
        private readonly Lazy<Type[]> _viewTypes;
        private readonly ConcurrentDictionary<Type, Type> _viewTypeByViewModel = new ConcurrentDictionary<Type, Type>();
        private readonly ConcurrentDictionary<string, IMvxViewModel> _instances = new ConcurrentDictionary<string, IMvxViewModel>();

        public MvxAndroidViewsContainer(IEnumerable<Assembly> viewAssemblies, IMvxNavigationSerializer serializer, IMvxViewModelLoader viewModelLoader)
        {
            _serializer = serializer;
            _viewModelLoader = viewModelLoader;
            _viewTypes = new Lazy<Type[]>(() => viewAssemblies.SelectMany(a => a.GetTypes())
                .Where(t => typeof(IMvxView).IsAssignableFrom(t) && !t.IsAbstract && !t.ContainsGenericParameters)
                .ToArray());
        }

        /// <summary>
        /// Makes viewType the view of viewModelType, before any found by convention.
        /// </summary>
        public void Add(Type viewModelType, Type viewType)
        {
            _viewTypeByViewModel[viewModelType] = viewType;
        }

        /// <summary>
        /// The view that shows the view model, or null.
        /// </summary>
        public Type GetViewType(Type viewModelType)
        {
            return _viewTypeByViewModel.GetOrAdd(viewModelType, vmType =>
                _viewTypes.Value.FirstOrDefault(t => AssociatedViewModelType(t) == vmType)
                ?? _viewTypes.Value.FirstOrDefault(t => AssociatedViewModelType(t) == null && t.Name + "Model" == vmType.Name));
        }

        /// <summary>
        /// The first concrete view model type among the generic arguments of the view's type and
        /// its base types, or null.
        /// </summary>
        public static Type AssociatedViewModelType(Type viewType)
        {
            for (var type = viewType; type != null; type = type.BaseType)
            {
                var viewModelType = type.IsGenericType
                    ? type.GetGenericArguments().FirstOrDefault(a => typeof(IMvxViewModel).IsAssignableFrom(a) && !a.IsAbstract && !a.IsGenericParameter)
                    : null;
                if (viewModelType != null) return viewModelType;
            }

            return null;
        }

        public Intent GetIntentFor(MvxViewModelRequest request)
        {
            var viewType = GetViewType(request.ViewModelType) ?? throw new InvalidOperationException("No view shows " + request.ViewModelType.FullName);

            var intent = new Intent(global::Android.App.Application.Context, viewType);
            intent.PutExtra(MvxAndroidViewPresenter.ViewModelRequestBundleKey, _serializer.Serializer.SerializeObject(request));

            if (request is MvxViewModelInstanceRequest { ViewModelInstance: not null } instanceRequest)
            {
                var key = Guid.NewGuid().ToString();
                _instances[key] = instanceRequest.ViewModelInstance;
                intent.PutExtra(ViewModelInstanceKey, key);
            }

            return intent;
        }

        public IMvxViewModel Load(Intent intent, Type viewModelTypeHint)
        {
            var key = intent?.GetStringExtra(ViewModelInstanceKey);
            if (key != null && _instances.TryRemove(key, out var instance)) return instance;

            var text = intent?.GetStringExtra(MvxAndroidViewPresenter.ViewModelRequestBundleKey);
            var request = text == null ? null : _serializer.Serializer.DeserializeObject<MvxViewModelRequest>(text);

            if (viewModelTypeHint != null && (request == null || !viewModelTypeHint.IsAssignableFrom(request.ViewModelType)))
            {
                request = MvxViewModelRequest.GetDefaultRequest(viewModelTypeHint);
            }

            return request == null ? null : _viewModelLoader.LoadViewModel(request);
        }
    }
}
