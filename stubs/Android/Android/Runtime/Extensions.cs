// Stands in for Android.Runtime.Extensions (Mono.Android): JavaCast between bound types.
namespace Android.Runtime
{
    public static class Extensions
    {
        public static TResult JavaCast<TResult>(this IJavaObject instance) where TResult : class, IJavaObject => instance as TResult;
    }
}
