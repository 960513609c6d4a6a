// Stand-in for MvvmCross's MvxExceptionExtensions, written for this project.
using System;
using System.Text;

namespace MvvmCross.Exceptions
{
    public static class MvxExceptionExtensions
    {
        /// <summary>
        /// Type, message and stack trace of the exception and of each inner exception.
        /// </summary>
        public static string ToLongString(this Exception exception)
        {
            if (exception == null) return "null exception";

            var text = new StringBuilder();
            for (var current = exception; current != null; current = current.InnerException)
            {
                if (current != exception) text.AppendLine("---> Inner exception:");
                text.AppendLine(current.GetType().FullName + ": " + current.Message);
                text.AppendLine(current.StackTrace);
            }

            return text.ToString();
        }
    }
}
