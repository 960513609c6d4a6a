using System;
using System.Net;
using Newtonsoft.Json;

namespace FenleDor.Net
{
    public class HttpApiException : Exception
    {
        public HttpApiException(HttpStatusCode statusCode, ApiErrorMessage errorMessage)
            : base(errorMessage.Message)
        {
            StatusCode = statusCode;
            ErrorMessage = errorMessage;
        }

        public HttpStatusCode StatusCode { get; }

        public ApiErrorMessage ErrorMessage { get; }

        /// <summary>
        /// Reads the API's error body; a body that is not one (a proxy's page, say) gives the
        /// status text as the message. A 401 becomes <see cref="HttpApiUnauthorizedException"/>.
        /// </summary>
        public static HttpApiException FromResponse(HttpStatusCode statusCode, string reasonPhrase, string body)
        {
            ApiErrorMessage errorMessage = null;

            try
            {
                errorMessage = JsonConvert.DeserializeObject<ApiErrorMessage>(body);
            }
            catch (JsonException) { }

            errorMessage = errorMessage?.Message != null ? errorMessage : new ApiErrorMessage(reasonPhrase);

            return statusCode == HttpStatusCode.Unauthorized
                ? new HttpApiUnauthorizedException(errorMessage)
                : new HttpApiException(statusCode, errorMessage);
        }
    }
}
