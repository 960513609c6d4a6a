// Stands in for Android.Runtime.JNIEnv (Mono.Android). There is no JVM: JNIEnv hands out handles and maps them back to
// their objects, so generated binding code runs. A call runs the Java body registered with RegisterNatives; without one, a
// call returning the receiver's own class stores its arguments in the field named after the method and returns the
// receiver (a fluent builder), getX/isX read field x, setX writes it, anything else returns the default. A constructor
// keeps its arguments in the field "<init>".
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace Android.Runtime
{
    public static unsafe class JNIEnv
    {
        static readonly Dictionary<IntPtr, JavaInstance> _instances = new Dictionary<IntPtr, JavaInstance>();
        static readonly Dictionary<string, IntPtr> _classes = new Dictionary<string, IntPtr>();
        static readonly Dictionary<string, IntPtr> _memberIds = new Dictionary<string, IntPtr>();
        static readonly List<string[]> _members = new List<string[]> { null };
        static readonly Dictionary<string, Func<IntPtr, object[], object>> _natives = new Dictionary<string, Func<IntPtr, object[], object>>();
        static long _lastHandle;

        /// <summary>Gives the Java method <paramref name="name"/> of a class a managed body.</summary>
        public static void RegisterNatives(string jniClassName, string name, Func<IntPtr, object[], object> body)
        {
            lock (_natives)
                _natives[jniClassName + "." + name] = body;
        }

        /// <summary>The value a fluent call or a field store left under <paramref name="name"/> (several arguments as one object[]).</summary>
        public static object GetFieldValue(IntPtr obj, string name)
        {
            var instance = Instance(obj);
            return instance != null && instance.Fields.TryGetValue(name, out var value) ? value : null;
        }

        internal static IntPtr NewHandle(string className, object peer)
        {
            var handle = (IntPtr)Interlocked.Increment(ref _lastHandle);
            lock (_instances)
                _instances[handle] = new JavaInstance(className, peer);
            return handle;
        }

        internal static void Attach(IntPtr handle, object peer)
        {
            lock (_instances)
            {
                if (_instances.TryGetValue(handle, out var instance))
                    instance.Peer = peer;
                else
                    _instances[handle] = new JavaInstance(GetJniName(peer.GetType()), peer);
            }
        }

        internal static void Release(IntPtr handle)
        {
            lock (_instances)
                _instances.Remove(handle);
        }

        internal static object Peer(IntPtr handle)
        {
            return Instance(handle)?.Peer;
        }

        static JavaInstance Instance(IntPtr handle)
        {
            lock (_instances)
                return handle != IntPtr.Zero && _instances.TryGetValue(handle, out var instance) ? instance : null;
        }

        internal static IntPtr ToHandle(object value)
        {
            switch (value)
            {
                case null:
                    return IntPtr.Zero;
                case IntPtr handle:
                    return handle;
                case IJavaObject javaObject:
                    return javaObject.Handle;
                case string text:
                    return new Java.Lang.String(text).Handle;
                default:
                    return NewHandle(value.GetType().Name, value);
            }
        }

        // lookup

        public static IntPtr FindClass(string className)
        {
            lock (_classes)
            {
                // Any name gets a class handle on its first lookup, unlike JNI, whose FindClass
                // fails for a class that does not exist.
                if (!_classes.TryGetValue(className, out var klass))
                    _classes[className] = klass = NewHandle(className, null);
                return klass;
            }
        }

        public static IntPtr FindClass(string className, ref IntPtr cachedHandle)
        {
            if (cachedHandle == IntPtr.Zero)
                cachedHandle = FindClass(className);
            return cachedHandle;
        }

        static IntPtr MemberId(string name, string signature)
        {
            lock (_members)
            {
                var key = name + signature;
                if (!_memberIds.TryGetValue(key, out var id))
                {
                    _members.Add(new[] { name, signature });
                    _memberIds[key] = id = (IntPtr)(_members.Count - 1);
                }
                return id;
            }
        }

        static string[] Member(IntPtr id)
        {
            lock (_members)
                return _members[(int)id];
        }

        /// <summary>
        /// Ids ignore the class here: the same name and signature give one id in every class, where
        /// JNI method and field ids belong to their class.
        /// </summary>
        public static IntPtr GetMethodID(IntPtr klass, string name, string signature) => MemberId(name, signature);

        public static IntPtr GetStaticMethodID(IntPtr klass, string name, string signature) => MemberId(name, signature);

        public static IntPtr GetFieldID(IntPtr klass, string name, string signature) => MemberId(name, signature);

        public static IntPtr GetStaticFieldID(IntPtr klass, string name, string signature) => MemberId(name, signature);

        public static IntPtr GetObjectClass(IntPtr obj) => FindClass(GetClassNameFromInstance(obj));

        public static string GetClassNameFromInstance(IntPtr obj) => Instance(obj)?.ClassName ?? "java/lang/Object";

        /// <summary>
        /// Decided by the Register names on the managed peer's types, so a handle without a peer is
        /// never an instance, where JNI checks the Java object's class.
        /// </summary>
        public static bool IsInstanceOf(IntPtr obj, IntPtr klass)
        {
            var peer = Peer(obj);
            var className = Instance(klass)?.ClassName;
            if (peer == null)
                return false;
            var type = peer.GetType();
            return type.GetInterfaces().Concat(Bases(type)).Any(t => t.GetCustomAttribute<RegisterAttribute>(false)?.Name == className);
        }

        static IEnumerable<Type> Bases(Type type)
        {
            for (; type != null; type = type.BaseType)
                yield return type;
        }

        public static string GetJniName(Type type)
        {
            return Bases(type).Select(t => t.GetCustomAttribute<RegisterAttribute>(false)?.Name).FirstOrDefault(n => n != null)
                ?? type.FullName.Replace('.', '/');
        }

        // references

        public static IntPtr NewGlobalRef(IntPtr handle) => handle;

        /// <summary>
        /// Empty here, as is DeleteLocalRef, so handles stay mapped until Release; NewGlobalRef
        /// returns the same handle, where JNI makes and frees separate references.
        /// </summary>
        public static void DeleteGlobalRef(IntPtr handle)
        {
        }

        public static void DeleteLocalRef(IntPtr handle)
        {
        }

        public static IntPtr ToLocalJniHandle(IJavaObject value) => value == null ? IntPtr.Zero : value.Handle;

        // construction

        public static IntPtr StartCreateInstance(string jniClassName, string signature, params JValue[] args) => NewHandle(jniClassName, null);

        /// <summary>
        /// No Java constructor runs here and the arguments are ignored; FinishCreateInstance only
        /// records them.
        /// </summary>
        public static IntPtr StartCreateInstance(Type type, string signature, params JValue[] args) => NewHandle(GetJniName(type), null);

        public static IntPtr StartCreateInstance(Type type, string signature, JValue* args) => NewHandle(GetJniName(type), null);

        public static IntPtr StartCreateInstance(IntPtr klass, IntPtr constructorId, params JValue[] args) => NewHandle(GetClassNameFromInstance(klass), null);

        public static IntPtr StartCreateInstance(IntPtr klass, IntPtr constructorId, JValue* args) => NewHandle(GetClassNameFromInstance(klass), null);

        /// <summary>The constructor's arguments are kept in the field "&lt;init&gt;".</summary>
        static void Construct(IntPtr obj, string signature, JValue* args)
        {
            var instance = Instance(obj);
            if (instance != null)
                instance.Fields["<init>"] = Arguments(signature, args, out _);
        }

        public static void FinishCreateInstance(IntPtr obj, string signature, params JValue[] args)
        {
            fixed (JValue* p = args)
                Construct(obj, signature, p);
        }

        public static void FinishCreateInstance(IntPtr obj, string signature, JValue* args) => Construct(obj, signature, args);

        public static void FinishCreateInstance(IntPtr obj, IntPtr klass, IntPtr constructorId, params JValue[] args) => FinishCreateInstance(obj, Member(constructorId)[1], args);

        public static void FinishCreateInstance(IntPtr obj, IntPtr klass, IntPtr constructorId, JValue* args) => Construct(obj, Member(constructorId)[1], args);

        // calls

        static object[] Arguments(string signature, JValue* args, out string returnType)
        {
            var parameters = new List<char>();
            var i = 1;
            for (; signature[i] != ')'; i++)
            {
                parameters.Add(signature[i] == '[' ? 'L' : signature[i]);
                while (signature[i] == '[')
                    i++;
                if (signature[i] == 'L')
                    i = signature.IndexOf(';', i);
            }
            returnType = signature.Substring(i + 1);
            var values = new object[parameters.Count];
            for (var n = 0; n < values.Length; n++)
                values[n] = Decode(parameters[n], args[n]);
            return values;
        }

        static object Invoke(IntPtr obj, IntPtr methodId, JValue* args)
        {
            var member = Member(methodId);
            var name = member[0];
            var values = Arguments(member[1], args, out var returnType);
            var instance = Instance(obj);
            if (instance == null)
                return null;

            Func<IntPtr, object[], object> body;
            lock (_natives)
                _natives.TryGetValue(instance.ClassName + "." + name, out body);
            if (body != null)
                return body(obj, values);
            if (returnType == "L" + instance.ClassName + ";")
            {
                instance.Fields[name] = values.Length == 1 ? values[0] : values;
                return obj;
            }
            if (values.Length == 0 && (name.StartsWith("get") || name.StartsWith("is")))
                return GetFieldValue(obj, FieldName(name.Substring(name.StartsWith("is") ? 2 : 3)));
            if (values.Length == 1 && name.StartsWith("set"))
                instance.Fields[FieldName(name.Substring(3))] = values[0];
            return null;
        }

        static string FieldName(string property) => property.Length == 0 ? property : char.ToLowerInvariant(property[0]) + property.Substring(1);

        static object Decode(char kind, JValue value)
        {
            switch (kind)
            {
                case 'Z': return value.z;
                case 'J': return value.j;
                case 'F': return value.f;
                case 'D': return value.d;
                case 'L': return Peer(value.l);
                default: return value.i;
            }
        }

        static T As<T>(object value) => value is T t ? t : default;

        static object Invoke(IntPtr obj, IntPtr methodId, JValue[] args)
        {
            fixed (JValue* p = args)
                return Invoke(obj, methodId, p);
        }

        public static void CallVoidMethod(IntPtr obj, IntPtr methodId, params JValue[] args) => Invoke(obj, methodId, args);

        public static void CallVoidMethod(IntPtr obj, IntPtr methodId, JValue* args) => Invoke(obj, methodId, args);

        public static bool CallBooleanMethod(IntPtr obj, IntPtr methodId, params JValue[] args) => As<bool>(Invoke(obj, methodId, args));

        public static int CallIntMethod(IntPtr obj, IntPtr methodId, params JValue[] args) => As<int>(Invoke(obj, methodId, args));

        public static long CallLongMethod(IntPtr obj, IntPtr methodId, params JValue[] args) => As<long>(Invoke(obj, methodId, args));

        public static IntPtr CallObjectMethod(IntPtr obj, IntPtr methodId, params JValue[] args) => ToHandle(Invoke(obj, methodId, args));

        public static IntPtr CallObjectMethod(IntPtr obj, IntPtr methodId, JValue* args) => ToHandle(Invoke(obj, methodId, args));

        /// <summary>
        /// The class argument is ignored here, so a nonvirtual call dispatches like a virtual one,
        /// by the receiver's class name, where JNI runs the named class's method.
        /// </summary>
        public static void CallNonvirtualVoidMethod(IntPtr obj, IntPtr klass, IntPtr methodId, params JValue[] args) => Invoke(obj, methodId, args);

        public static void CallNonvirtualVoidMethod(IntPtr obj, IntPtr klass, IntPtr methodId, JValue* args) => Invoke(obj, methodId, args);

        public static bool CallNonvirtualBooleanMethod(IntPtr obj, IntPtr klass, IntPtr methodId, params JValue[] args) => As<bool>(Invoke(obj, methodId, args));

        public static int CallNonvirtualIntMethod(IntPtr obj, IntPtr klass, IntPtr methodId, params JValue[] args) => As<int>(Invoke(obj, methodId, args));

        public static IntPtr CallNonvirtualObjectMethod(IntPtr obj, IntPtr klass, IntPtr methodId, params JValue[] args) => ToHandle(Invoke(obj, methodId, args));

        public static IntPtr CallNonvirtualObjectMethod(IntPtr obj, IntPtr klass, IntPtr methodId, JValue* args) => ToHandle(Invoke(obj, methodId, args));

        public static IntPtr CallStaticObjectMethod(IntPtr klass, IntPtr methodId, params JValue[] args) => ToHandle(Invoke(klass, methodId, args));

        public static IntPtr CallStaticObjectMethod(IntPtr klass, IntPtr methodId, JValue* args) => ToHandle(Invoke(klass, methodId, args));

        // fields

        static object Field(IntPtr obj, IntPtr fieldId) => GetFieldValue(obj, Member(fieldId)[0]);

        static void Store(IntPtr obj, IntPtr fieldId, object value)
        {
            var instance = Instance(obj);
            if (instance != null)
                instance.Fields[Member(fieldId)[0]] = value;
        }

        public static IntPtr GetObjectField(IntPtr obj, IntPtr fieldId) => ToHandle(Field(obj, fieldId));

        public static bool GetBooleanField(IntPtr obj, IntPtr fieldId) => As<bool>(Field(obj, fieldId));

        public static int GetIntField(IntPtr obj, IntPtr fieldId) => As<int>(Field(obj, fieldId));

        public static long GetLongField(IntPtr obj, IntPtr fieldId) => As<long>(Field(obj, fieldId));

        public static float GetFloatField(IntPtr obj, IntPtr fieldId) => As<float>(Field(obj, fieldId));

        public static int GetStaticIntField(IntPtr klass, IntPtr fieldId) => GetIntField(klass, fieldId);

        public static float GetStaticFloatField(IntPtr klass, IntPtr fieldId) => GetFloatField(klass, fieldId);

        public static void SetField(IntPtr obj, IntPtr fieldId, IntPtr value) => Store(obj, fieldId, Peer(value));

        public static void SetField(IntPtr obj, IntPtr fieldId, int value) => Store(obj, fieldId, value);

        public static void SetField(IntPtr obj, IntPtr fieldId, bool value) => Store(obj, fieldId, value);

        public static void SetField(IntPtr obj, IntPtr fieldId, long value) => Store(obj, fieldId, value);

        public static void SetField(IntPtr obj, IntPtr fieldId, float value) => Store(obj, fieldId, value);

        public static void SetStaticField(IntPtr klass, IntPtr fieldId, int value) => Store(klass, fieldId, value);

        public static void SetStaticField(IntPtr klass, IntPtr fieldId, float value) => Store(klass, fieldId, value);

        // strings and arrays

        public static IntPtr NewString(string text) => text == null ? IntPtr.Zero : new Java.Lang.String(text).Handle;

        /// <summary>
        /// The ownership argument is ignored here and no reference is released, unlike
        /// Mono.Android, which deletes a transferred local reference.
        /// </summary>
        public static string GetString(IntPtr value, JniHandleOwnership transfer) => Peer(value)?.ToString();

        public static IntPtr NewArray<T>(T[] array) => array == null ? IntPtr.Zero : NewHandle("[", array.Clone());

        public static Array GetArray(IntPtr array, JniHandleOwnership transfer, Type elementType)
        {
            if (!(Peer(array) is Array source))
                return null;
            var result = Array.CreateInstance(elementType, source.Length);
            Array.Copy(source, result, source.Length);
            return result;
        }

        public static void CopyArray<T>(IntPtr source, T[] destination)
        {
            if (Peer(source) is Array array && destination != null)
                Array.Copy(array, destination, Math.Min(array.Length, destination.Length));
        }

        public static void CopyArray<T>(T[] source, IntPtr destination)
        {
            if (Peer(destination) is Array array && source != null)
                Array.Copy(source, array, Math.Min(array.Length, source.Length));
        }
    }
}
