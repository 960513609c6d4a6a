// Stands in for Android.Net.Http.SslCertificate (Mono.Android): who a certificate was issued to and by, and when it is valid.
using System;

namespace Android.Net.Http
{
    public class SslCertificate : Java.Lang.Object
    {
        public SslCertificate(string issuedTo, string issuedBy, DateTime validNotBefore, DateTime validNotAfter)
        {
            IssuedTo = new DName(issuedTo);
            IssuedBy = new DName(issuedBy);
            ValidNotBeforeDate = validNotBefore;
            ValidNotAfterDate = validNotAfter;
        }

        public DName IssuedTo { get; }

        public DName IssuedBy { get; }

        public DateTime ValidNotBeforeDate { get; }

        public DateTime ValidNotAfterDate { get; }

        public class DName : Java.Lang.Object
        {
            readonly string _dName;

            public DName(string dName)
            {
                _dName = dName;
            }

            public string GetDName() => _dName;
        }
    }
}
