// Stands in for Android.Views.LayoutInflater (Mono.Android): builds the views named in the project's layout XML
// (Resources/layout/<name>.xml, found through ResourceLoader). A plain tag is a view class of Android.Widget,
// Android.Views or Android.Webkit; a dotted tag is the class of that full name (case aside, "com." dropped) in any
// loaded assembly. android:id becomes the view's Id from the app's Resource.Id, and an android:background drawable its
// Background. A missing layout gives an empty FrameLayout.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Util;
using Android.Widget;

namespace Android.Views
{
    public class LayoutInflater : Java.Lang.Object
    {
        static readonly Dictionary<string, Type> _types = new Dictionary<string, Type>();

        public LayoutInflater(Context context)
        {
            Context = context;
        }

        public Context Context { get; }

        public IFactory Factory { get; set; }

        /// <summary>
        /// A null service gives null; Android's From throws AssertionError.
        /// </summary>
        public static LayoutInflater From(Context context) => (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);

        public static LayoutInflater FromContext(Context context) => From(context);

        public LayoutInflater CloneInContext(Context newContext) => new LayoutInflater(newContext) { Factory = Factory };

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        public virtual View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var element = ResourceLoader.Document("Layout", "layout", resource);
            // merge children join root whatever attachToRoot is; Android throws unless root is
            // non-null and attachToRoot true.
            if (element != null && element.Name.LocalName == "merge")
            {
                AddChildren(element, root);
                return root;
            }
            var view = element == null ? new FrameLayout(Context) : Create(element, root);
            if (root == null || !attachToRoot)
                return view;
            root.AddView(view);
            return root;
        }

        View Create(XElement element, ViewGroup parent)
        {
            var attrs = new XmlAttributeSet(element);
            var tag = element.Name.LocalName == "view" ? (string)element.Attribute("class") : element.Name.LocalName;
            var view = Factory?.OnCreateView(tag, Context, attrs) ?? CreateView(tag, null, attrs);
            // Views inflated without a parent still get layout params, from a new FrameLayout;
            // Android gives them none.
            view.LayoutParameters = (parent ?? new FrameLayout(Context)).GenerateLayoutParams(attrs);
            Apply(view, attrs);
            if (view is ViewGroup group)
                AddChildren(element, group);
            return view;
        }

        void AddChildren(XElement element, ViewGroup group)
        {
            foreach (var child in element.Elements())
            {
                // Dropped; Android makes the enclosing view request focus.
                if (child.Name.LocalName == "requestFocus")
                    continue;
                if (child.Name.LocalName != "include")
                {
                    group.AddView(Create(child, group));
                    continue;
                }
                var layout = ((string)child.Attribute("layout"))?.Split('/').Last();
                var count = group.ChildCount;
                Inflate(ResourceLoader.IdOf("Layout", layout ?? ""), group, true);
                // Only Apply's attributes carry over from include, layout_* ones not; Android
                // overrides id, visibility and layout_* only.
                if (group.ChildCount == count + 1)
                    Apply(group.GetChildAt(count), new XmlAttributeSet(child));
            }
        }

        /// <summary>The view for a layout tag, as the inflater makes it when its Factory makes none.</summary>
        public View CreateView(string name, string prefix, IAttributeSet attrs)
        {
            var type = ViewType(prefix + name);
            // Android's CreateView throws ClassNotFoundException instead.
            if (type == null)
                return new FrameLayout(Context, attrs);
            // Android requires this (Context, IAttributeSet) constructor; here a (Context) one is
            // used when it is missing.
            var withAttrs = type.GetConstructor(new[] { typeof(Context), typeof(IAttributeSet) });
            return withAttrs != null
                ? (View)withAttrs.Invoke(new object[] { Context, attrs })
                : (View)Activator.CreateInstance(type, Context);
        }

        static Type ViewType(string tag)
        {
            lock (_types)
            {
                if (_types.TryGetValue(tag, out var type))
                    return type;
                var names = tag.Contains('.')
                    ? new[] { tag, tag.StartsWith("com.") ? tag.Substring(4) : tag }
                    : new[] { "Android.Widget." + tag, "Android.Views." + tag, "Android.Webkit." + tag };
                Type Find() => AppDomain.CurrentDomain.GetAssemblies().SelectMany(Types)
                    .FirstOrDefault(t => typeof(View).IsAssignableFrom(t) && names.Any(n => string.Equals(n, t.FullName?.Replace('+', '.'), StringComparison.OrdinalIgnoreCase)));
                type = Find();
                if (type == null && LoadReferences())
                    type = Find();
                if (type != null)
                    _types[tag] = type;
                return type;
            }
        }

        /// <summary>Loads the assemblies the loaded ones reference (a view class may live in one not used yet).</summary>
        static bool LoadReferences()
        {
            var loaded = AppDomain.CurrentDomain.GetAssemblies();
            var known = new HashSet<string>(loaded.Select(a => a.GetName().Name));
            var any = false;
            foreach (var reference in loaded.SelectMany(a => a.GetReferencedAssemblies()).Where(r => known.Add(r.Name)).ToList())
            {
                try
                {
                    System.Reflection.Assembly.Load(reference);
                    any = true;
                }
                catch (System.IO.IOException)
                {
                }
            }
            return any;
        }

        static IEnumerable<Type> Types(System.Reflection.Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (System.Reflection.ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null);
            }
        }

        static void Apply(View view, IAttributeSet attrs)
        {
            string Value(string name) => attrs.GetAttributeValue(ResourceLoader.Android.NamespaceName, name);

            var id = Value("id");
            if (id != null)
                view.Id = ResourceLoader.IdOf("Id", id.Split('/').Last());
            var text = ResourceLoader.Resolve(Value("text"));
            if (text != null && view is TextView textView)
                textView.Text = text;
            var hint = ResourceLoader.Resolve(Value("hint"));
            if (hint != null && view is TextView hinted)
                hinted.Hint = hint;
            var visibility = Value("visibility");
            if (visibility != null)
                view.Visibility = visibility == "gone" ? ViewStates.Gone : visibility == "invisible" ? ViewStates.Invisible : ViewStates.Visible;
            if (Value("enabled") == "false")
                view.Enabled = false;
            if (Value("checked") == "true" && view is ICheckable checkable)
                checkable.Checked = true;
            if (Value("background")?.StartsWith("@drawable/") == true)
                view.SetBackgroundResource(ResourceLoader.IdOf("Drawable", Value("background").Split('/').Last()));
            var tag = ResourceLoader.Resolve(Value("tag"));
            if (tag != null)
                view.Tag = tag;
        }

        public interface IFactory : Runtime.IJavaObject
        {
            View OnCreateView(string name, Context context, IAttributeSet attrs);
        }
    }
}
