// Stand-in for MvvmCross's MvxAndroidBindingContext, written for this project.
using System.Linq;
using Android.Content;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;

namespace MvvmCross.Platforms.Android.Binding.BindingContext
{
    public class MvxAndroidBindingContext : MvxBindingContext, IMvxAndroidBindingContext
    {
        private readonly Context _droidContext;

        public MvxAndroidBindingContext(Context droidContext, IMvxLayoutInflaterHolder layoutInflaterHolder, object source = null)
            : base(source)
        {
            _droidContext = droidContext;
            LayoutInflaterHolder = layoutInflaterHolder;
        }

        public IMvxLayoutInflaterHolder LayoutInflaterHolder { get; }

        public View BindingInflate(int resourceId, ViewGroup viewGroup)
        {
            return BindingInflate(resourceId, viewGroup, viewGroup != null);
        }

        /// <summary>
        /// While inflating, this context is the current one of MvxBindingContextStackRegistration, so
        /// adapters that the layout's views build take it. With attachToRoot only the views added
        /// to the view group are bound.
        /// </summary>
        public virtual View BindingInflate(int resourceId, ViewGroup viewGroup, bool attachToRoot)
        {
            var holderInflater = LayoutInflaterHolder.LayoutInflater;
            var factory = new MvxLayoutBindingFactory();
            var inflater = holderInflater.CloneInContext(_droidContext ?? holderInflater.Context);
            inflater.Factory = factory;

            var attached = attachToRoot && viewGroup != null;
            var firstAdded = attached ? viewGroup.ChildCount : 0;

            View view;
            using (new MvxBindingContextStackRegistration<IMvxAndroidBindingContext>(this))
            {
                view = inflater.Inflate(resourceId, viewGroup, attachToRoot);
            }

            var roots = attached
                ? Enumerable.Range(firstAdded, viewGroup.ChildCount - firstAdded).Select(viewGroup.GetChildAt)
                : new[] { view };
            factory.Bind(roots, this);

            return view;
        }
    }
}
