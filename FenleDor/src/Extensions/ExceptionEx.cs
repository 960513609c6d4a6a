using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using FenleDor.Net;
using Newtonsoft.Json;

namespace FenleDor.Extensions
{
    public static class ExceptionEx
    {
        /// <summary>
        /// True for a failure that trying again later may cure: no connection, a timeout, or the
        /// server being unavailable (an HTTP 408, 429 or 5xx answer). Inner exceptions are
        /// looked at too.
        /// </summary>
        public static bool IsTransientWebException(this Exception exception)
        {
            return Any(exception, e =>
                e is HttpRequestException || e is SocketException || e is IOException || e is WebException
                || e is TimeoutException || e is OperationCanceledException
                || (e is HttpApiException api && ((int)api.StatusCode >= 500 || api.StatusCode == HttpStatusCode.RequestTimeout
                    || api.StatusCode == HttpStatusCode.TooManyRequests)));
        }

        /// <summary>
        /// As IsTransientWebException, or an answer that is not the API's JSON, as a Wi-Fi hotspot
        /// sign-in page gives before the hotspot lets the device out.
        /// </summary>
        public static bool IsTransientWebOrNaughtyHotspotException(this Exception exception)
        {
            return exception.IsTransientWebException() || Any(exception, e => e is JsonReaderException);
        }

        private static bool Any(Exception exception, Func<Exception, bool> match)
        {
            if (exception is AggregateException aggregate)
            {
                foreach (var inner in aggregate.InnerExceptions)
                {
                    if (Any(inner, match)) return true;
                }
                return false;
            }

            return exception != null && (match(exception) || Any(exception.InnerException, match));
        }
    }
}
