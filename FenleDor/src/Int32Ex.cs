using FenleDor.Globalization;

namespace FenleDor
{
    public static class Int32Ex
    {
        /// <summary>
        /// 1 gives "A", 2 "B": rotation weeks and days written as letters.
        /// </summary>
        public static string ToLetter(this int number)
        {
            return Humanize.NumberToLetter(number);
        }
    }
}
