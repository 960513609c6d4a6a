// Stand-in for MvvmCross's MvxViewModelRequest / MvxViewModelRequest<T>, written for this project.
using System;
using System.Collections.Generic;

namespace MvvmCross.ViewModels
{
    public class MvxViewModelRequest
    {
        public MvxViewModelRequest()
        {
        }

        public MvxViewModelRequest(Type viewModelType)
        {
            ViewModelType = viewModelType;
        }

        public Type ViewModelType { get; set; }

        /// <summary>
        /// Values for the view model's Init parameters (or their properties), matched by name.
        /// </summary>
        public IDictionary<string, string> ParameterValues { get; set; } = new Dictionary<string, string>();

        public IDictionary<string, string> PresentationValues { get; set; } = new Dictionary<string, string>();

        public static MvxViewModelRequest GetDefaultRequest(Type viewModelType)
        {
            return new MvxViewModelRequest(viewModelType);
        }
    }

    public class MvxViewModelRequest<TViewModel> : MvxViewModelRequest where TViewModel : IMvxViewModel
    {
        public MvxViewModelRequest()
            : base(typeof(TViewModel))
        {
        }

        public static MvxViewModelRequest GetDefaultRequest()
        {
            return new MvxViewModelRequest<TViewModel>();
        }
    }
}
