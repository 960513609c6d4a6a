// Stands in for Java.Lang.Throwable (Mono.Android): a Java exception as a .NET exception.
namespace Java.Lang
{
    public class Throwable : System.Exception
    {
        public Throwable()
        {
        }

        public Throwable(string message) : base(message)
        {
        }
    }
}
