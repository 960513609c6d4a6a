// Stand-in for MvvmCross's IMvxNavigationSerializer, written for this project.
using MvvmCross.Base;

namespace MvvmCross.ViewModels
{
    public interface IMvxNavigationSerializer
    {
        IMvxTextSerializer Serializer { get; }
    }
}
