// Part of the MvvmCross Android binding stand-in, written for this project: finds the MvxBind attributes of inflated views.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Bindings;

namespace MvvmCross.Platforms.Android.Binding.BindingContext
{
    /// <summary>
    /// Set as the inflater's factory, it notes the tag and attributes of each element in the order
    /// the inflater creates them (document order) and lets the inflater build the view. Bind then
    /// walks the built views in the same order and pairs each noted element with the next view of
    /// its type, skipping views that the views themselves added, and binds its MvxBind text.
    /// </summary>
    internal sealed class MvxLayoutBindingFactory : Java.Lang.Object, LayoutInflater.IFactory
    {
        private readonly List<(string Tag, IAttributeSet Attributes)> _elements = new List<(string, IAttributeSet)>();

        public View OnCreateView(string name, Context context, IAttributeSet attrs)
        {
            _elements.Add((name, attrs));
            return null;
        }

        public void Bind(IEnumerable<View> roots, IMvxBindingContext bindingContext)
        {
            var index = 0;
            foreach (var view in roots.SelectMany(DocumentOrder))
            {
                if (index == _elements.Count) return;
                if (!IsBuiltFrom(view, _elements[index].Tag)) continue;

                var bindingText = _elements[index++].Attributes.GetAttributeValue(null, "MvxBind");
                foreach (var description in bindingText == null ? Enumerable.Empty<MvxBindingDescription>() : MvxBindingDescriptionParser.Parse(bindingText))
                {
                    MvxBinder.Bind(bindingContext, view, description);
                }
            }
        }

        /// <summary>
        /// The view's class is named by the tag's last segment, or is the FrameLayout that the
        /// inflater builds for a class it does not know.
        /// </summary>
        private static bool IsBuiltFrom(View view, string tag)
        {
            return string.Equals(view.GetType().Name, tag.Split('.').Last(), StringComparison.OrdinalIgnoreCase) || view.GetType() == typeof(FrameLayout);
        }

        private static IEnumerable<View> DocumentOrder(View view)
        {
            yield return view;

            if (view is not ViewGroup group) yield break;

            for (var i = 0; i < group.ChildCount; i++)
            {
                foreach (var descendant in DocumentOrder(group.GetChildAt(i)))
                {
                    yield return descendant;
                }
            }
        }
    }
}
