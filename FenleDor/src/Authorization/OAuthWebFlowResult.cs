namespace FenleDor.Authorization
{
    /// <summary>
    /// What the OAuth web flow ended with: a code, or an error with its details.
    /// </summary>
    public class OAuthWebFlowResult
    {
        public OAuthWebFlowResult(string code)
        {
            Code = code;
        }

        public OAuthWebFlowResult(string error, string errorMessage, string errorDetail, string correlationId)
        {
            Error = error;
            ErrorMessage = errorMessage;
            ErrorDetail = errorDetail;
            CorrelationId = correlationId;
        }

        public string Code { get; }
        public string Error { get; }
        public string ErrorMessage { get; }
        public string ErrorDetail { get; }
        public string CorrelationId { get; }
    }
}
