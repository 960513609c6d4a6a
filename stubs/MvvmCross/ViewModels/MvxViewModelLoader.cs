// Stand-in for MvvmCross's MvxViewModelLoader, written for this project.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using MvvmCross.IoC;

namespace MvvmCross.ViewModels
{
    /// <summary>
    /// Builds view models through the container, then runs the Init convention: every public Init
    /// method is called. A one-parameter Init gets the navigation parameter when it is of the
    /// parameter's type; otherwise a complex parameter is built and its properties are filled by
    /// name from the navigation parameter's properties and the request's ParameterValues, and simple
    /// parameters are filled by name from the same values. Start follows.
    /// </summary>
    public class MvxViewModelLoader : IMvxViewModelLoader
    {
        private readonly IMvxIoCProvider _iocProvider;

        public MvxViewModelLoader(IMvxIoCProvider iocProvider)
        {
            _iocProvider = iocProvider;
        }

        public virtual IMvxViewModel LoadViewModel(MvxViewModelRequest request, object parameter = null)
        {
            if (request is MvxViewModelInstanceRequest { ViewModelInstance: not null } instanceRequest)
            {
                return instanceRequest.ViewModelInstance;
            }

            var viewModel = (IMvxViewModel)_iocProvider.IoCConstruct(request.ViewModelType);
            return RunInitAndStart(viewModel, request, parameter);
        }

        /// <summary>
        /// savedState and navigationArgs are not used.
        /// </summary>
        public virtual IMvxViewModel ReloadViewModel(IMvxViewModel viewModel, MvxViewModelRequest request, object savedState, object navigationArgs)
        {
            // MvvmCross also passes savedState to the view model's ReloadState methods here, while
            // this stub reruns only Init and Start.
            return RunInitAndStart(viewModel, request, null);
        }

        private static IMvxViewModel RunInitAndStart(IMvxViewModel viewModel, MvxViewModelRequest request, object parameter)
        {
            var values = NamedValues(request, parameter);
            var initMethods = viewModel.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
                .Where(m => m.Name == "Init" && !m.IsAbstract);

            foreach (var init in initMethods)
            {
                var parameters = init.GetParameters();
                var arguments = parameters.Select(p => Argument(p, parameters.Length, parameter, values)).ToArray();
                // DoNotWrapExceptions lets an Init's own exception reach the caller unwrapped,
                // while MvvmCross wraps construction and init failures in an MvxException that
                // names the view model type.
                init.Invoke(viewModel, BindingFlags.DoNotWrapExceptions, null, arguments, null);
            }

            viewModel.Start();
            return viewModel;
        }

        private static object Argument(ParameterInfo parameterInfo, int parameterCount, object parameter, IDictionary<string, object> values)
        {
            var type = parameterInfo.ParameterType;

            if (parameterCount == 1 && type.IsInstanceOfType(parameter)) return parameter;

            if (parameterCount == 1 && !IsSimple(type)) return Build(type, values);

            if (values.TryGetValue(parameterInfo.Name, out var value)) return ConvertValue(value, type);

            return parameterInfo.HasDefaultValue ? parameterInfo.DefaultValue : ConvertValue(null, type);
        }

        private static IDictionary<string, object> NamedValues(MvxViewModelRequest request, object parameter)
        {
            var values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

            foreach (var pair in request.ParameterValues ?? new Dictionary<string, string>())
            {
                values[pair.Key] = pair.Value;
            }

            if (parameter != null && !IsSimple(parameter.GetType()))
            {
                foreach (var property in parameter.GetType().GetProperties().Where(p => p.CanRead && p.GetIndexParameters().Length == 0))
                {
                    values[property.Name] = property.GetValue(parameter);
                }
            }

            return values;
        }

        private static object Build(Type type, IDictionary<string, object> values)
        {
            var built = Activator.CreateInstance(type);

            foreach (var property in type.GetProperties().Where(p => p.CanWrite && values.ContainsKey(p.Name)))
            {
                property.SetValue(built, ConvertValue(values[property.Name], property.PropertyType));
            }

            return built;
        }

        private static bool IsSimple(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(Guid)
                   || type == typeof(DateTime) || type == typeof(DateTimeOffset) || type == typeof(TimeSpan);
        }

        private static object ConvertValue(object value, Type type)
        {
            var target = Nullable.GetUnderlyingType(type) ?? type;

            if (value == null) return type.IsValueType && target == type ? Activator.CreateInstance(type) : null;
            if (target.IsInstanceOfType(value)) return value;

            var text = value as string ?? Convert.ToString(value, CultureInfo.InvariantCulture);

            if (target == typeof(Guid)) return Guid.Parse(text);
            if (target.IsEnum) return Enum.Parse(target, text);
            if (target == typeof(DateTime)) return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            if (target == typeof(TimeSpan)) return TimeSpan.Parse(text, CultureInfo.InvariantCulture);

            return Convert.ChangeType(text, target, CultureInfo.InvariantCulture);
        }
    }
}
