// Stands in for Android.Text.IEditable (Mono.Android).
namespace Android.Text
{
    public interface IEditable : ISpannable
    {
    }
}
