// Stands in for Android.Text.Method.IMovementMethod (Mono.Android).
using Android.Runtime;

namespace Android.Text.Method
{
    public interface IMovementMethod : IJavaObject
    {
    }
}
