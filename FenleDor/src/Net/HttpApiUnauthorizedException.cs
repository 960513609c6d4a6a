/*
 * The HttpApiException subtype that FromResponse returns for every 401, with its status fixed.
 */
using System.Net;

namespace FenleDor.Net
{
    public class HttpApiUnauthorizedException : HttpApiException
    {
        public HttpApiUnauthorizedException(ApiErrorMessage errorMessage)
            : base(HttpStatusCode.Unauthorized, errorMessage) { }
    }
}
