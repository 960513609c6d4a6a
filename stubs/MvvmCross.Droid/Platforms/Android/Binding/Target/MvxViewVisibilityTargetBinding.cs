// Stand-in for MvvmCross's View "Visibility" binding, written for this project.
using System;
using Android.Views;
using MvvmCross.UI;

namespace MvvmCross.Platforms.Android.Binding.Target
{
    /// <summary>
    /// Sets View.Visibility from an MvxVisibility (what the Visibility converter gives), a
    /// ViewStates or a bool (true is Visible, otherwise Gone); Hidden becomes Invisible.
    /// </summary>
    public class MvxViewVisibilityTargetBinding : MvxAndroidTargetBinding
    {
        public MvxViewVisibilityTargetBinding(View target)
            : base(target)
        {
        }

        public override Type TargetType => typeof(MvxVisibility);

        protected override void SetValueImpl(object target, object value)
        {
            ((View)target).Visibility = value switch
            {
                ViewStates states => states,
                MvxVisibility.Visible => ViewStates.Visible,
                MvxVisibility.Hidden => ViewStates.Invisible,
                true => ViewStates.Visible,
                _ => ViewStates.Gone
            };
        }
    }
}
