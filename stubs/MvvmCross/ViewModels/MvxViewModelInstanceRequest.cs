// Stand-in for MvvmCross's MvxViewModelInstanceRequest, written for this project.
using System;
using System.Text.Json.Serialization;

namespace MvvmCross.ViewModels
{
    /// <summary>
    /// A request that carries the view model already built for it.
    /// </summary>
    public class MvxViewModelInstanceRequest : MvxViewModelRequest
    {
        public MvxViewModelInstanceRequest(Type viewModelType)
            : base(viewModelType)
        {
        }

        public MvxViewModelInstanceRequest(IMvxViewModel viewModelInstance)
            : base(viewModelInstance.GetType())
        {
            ViewModelInstance = viewModelInstance;
        }

        [JsonIgnore]
        public IMvxViewModel ViewModelInstance { get; set; }
    }
}
