// Stand-in for MvvmCross's IMvxDataConsumer, written for this project.
namespace MvvmCross.Base
{
    public interface IMvxDataConsumer
    {
        object DataContext { get; set; }
    }
}
