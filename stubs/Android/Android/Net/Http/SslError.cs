// Stands in for Android.Net.Http.SslError (Mono.Android).
namespace Android.Net.Http
{
    /// <summary>
    /// Holds one error, where Android's tracks several.
    /// </summary>
    public class SslError : Java.Lang.Object
    {
        public SslError(int error, SslCertificate certificate, string url)
        {
            PrimaryError = error;
            Certificate = certificate;
            Url = url;
        }

        public int PrimaryError { get; }

        public SslCertificate Certificate { get; }

        public string Url { get; }
    }
}
