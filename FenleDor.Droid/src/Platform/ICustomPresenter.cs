/*
 * Declares a presenter contract with one operation: registering, for a given MvxViewModel type, an
 * asynchronous function that later supplies the IFragmentHost its fragments are shown in.
 */
using System;
using System.Threading.Tasks;
using Android.Support.V4.Widget;
using Cirrious.MvvmCross.Droid.Views;
using Cirrious.MvvmCross.ViewModels;
using FenleDor.Droid.Common;
using FenleDor.Utility;

namespace FenleDor.Droid.Platform
{
    public interface ICustomPresenter
    {
        void AddFragmentHost<TViewModel>(Func<Task<IFragmentHost>> getHostAsync)
            where TViewModel : MvxViewModel;
    }
}
