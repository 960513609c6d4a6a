// Stand-in for MvvmCross's MvxDialogFragmentPresentationAttribute, written for this project.
using System;

namespace MvvmCross.Platforms.Android.Presenters.Attributes
{
    /// <summary>
    /// The presenter shows a dialog fragment view so marked over the current activity.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class MvxDialogFragmentPresentationAttribute : Attribute
    {
    }
}
