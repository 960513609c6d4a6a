/*
 * Exposes the running app version as display text, read once in the constructor from the upgrade
 * service and formatted with ToHumanString; the setter raises a change notification only when the
 * text differs ordinally.
 */
using System;
using MvvmCross;
using FenleDor.Extensions;
using FenleDor.UI.Core;
using FenleDor.UI.ViewModels.Base;
using FenleDor.Versioning;

namespace FenleDor.UI.ViewModels.Settings
{
    public class AboutViewModel : BaseViewModel
    {
        private string _appVersion;
        public string AppVersion { get { return _appVersion; } set { if (String.Equals(_appVersion, value, StringComparison.Ordinal)) return; _appVersion = value; RaisePropertyChanged(Cn.AppVersion); } }
        
        public AboutViewModel()
        {
            AppVersion = Mvx.IoCProvider.Resolve<IUpgradeService>().CurrentAppVersion.ToHumanString();
        }
    }
}
