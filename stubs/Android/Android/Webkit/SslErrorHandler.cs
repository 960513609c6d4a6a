// Stands in for Android.Webkit.SslErrorHandler (Mono.Android): whether the load went on past a certificate error.
namespace Android.Webkit
{
    public class SslErrorHandler : Java.Lang.Object
    {
        public bool? Proceeded { get; private set; }

        public virtual void Proceed() => Proceeded = true;

        public virtual void Cancel() => Proceeded = false;
    }
}
