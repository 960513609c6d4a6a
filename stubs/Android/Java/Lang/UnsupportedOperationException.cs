// Stands in for Java.Lang.UnsupportedOperationException (Mono.Android).
namespace Java.Lang
{
    public class UnsupportedOperationException : RuntimeException
    {
        public UnsupportedOperationException()
        {
        }

        public UnsupportedOperationException(string detailMessage) : base(detailMessage)
        {
        }
    }
}
