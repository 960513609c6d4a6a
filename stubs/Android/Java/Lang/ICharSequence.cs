// Stands in for Java.Lang.ICharSequence (Mono.Android): java.lang.CharSequence.
using Android.Runtime;

namespace Java.Lang
{
    public interface ICharSequence : IJavaObject
    {
    }
}
