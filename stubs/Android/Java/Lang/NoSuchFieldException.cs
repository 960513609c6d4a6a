// Stands in for Java.Lang.NoSuchFieldException (Mono.Android).
namespace Java.Lang
{
    public class NoSuchFieldException : Exception
    {
        public NoSuchFieldException(string detailMessage) : base(detailMessage)
        {
        }
    }
}
