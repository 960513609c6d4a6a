// Stand-in for MvvmCross's IMvxTextSerializer, written for this project.
namespace MvvmCross.Base
{
    public interface IMvxTextSerializer
    {
        T DeserializeObject<T>(string inputText);

        string SerializeObject(object toSerialise);
    }
}
