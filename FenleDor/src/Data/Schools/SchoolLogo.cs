/*
 * Holds four image references for a school logo, each a settable string.
 */
namespace FenleDor.Data.Schools
{
    public class SchoolLogo
    {
        public string Standard { get; set; }
        public string Cover { get; set; }
        public string Wide { get; set; }
        public string Emblem { get; set; }
    }
}
