/*
 * Turns an OAuth redirect URL into a result holding either an access code or a status with
 * optional error detail. FromUri looks for a code parameter first, then an error parameter. An
 * error of user_cancel, matched case-insensitively, becomes UserCancel, and any other error that
 * has an error_message becomes ErrorHttp carrying that message. An error without error_message, or
 * a URL with neither parameter, throws an Exception whose Data holds the URL.
 */
using System;
using FenleDor.Net;

namespace FenleDor.Authorization
{
	public class OAuthAuthorizationResult
	{
		/// <summary>
		/// FromUri uses this constructor, so a code result leaves Status at its default value.
		/// </summary>
		private OAuthAuthorizationResult() { }

		public OAuthAuthorizationResult(string accessCode)
		{
			AccessCode = accessCode;
		}

		public OAuthAuthorizationResult(OAuthAuthorizationStatus status, string errorDetail = null)
		{
			Status = status;
			ErrorDetail = errorDetail;
		}

		public OAuthAuthorizationStatus Status { get; private set; }
		public string AccessCode { get; private set; }
		public string ErrorDetail { get; private set; }

		/// <summary>
		/// Reads the authorization result from the query string
		/// of the redirect URL.
		/// (http://tools.ietf.org/html/rfc6749#section-3.1.2)
		/// </summary>
		public static OAuthAuthorizationResult FromUri(Uri uri)
		{
			string accessCode;
			if (UriHelper.TryGetQueryStringValue(uri.Query, "code", out accessCode))
			{
				return new OAuthAuthorizationResult { AccessCode = accessCode };
			}

			string error;
			if (UriHelper.TryGetQueryStringValue(uri.Query, "error", out error))
			{
				if (String.Equals(error, "user_cancel", StringComparison.OrdinalIgnoreCase))
				{
					return new OAuthAuthorizationResult(OAuthAuthorizationStatus.UserCancel);
				}

				string errorMessage;
				if (UriHelper.TryGetQueryStringValue(uri.Query, "error_message", out errorMessage))
				{
					return new OAuthAuthorizationResult(OAuthAuthorizationStatus.ErrorHttp, errorMessage);
				}
				else
				{
					throw new Exception("Unknown error '" + error + "' without error_message param in final URL") { Data = { { "Url", uri.ToString() } } };
				}
			}

			throw new Exception("Could not find code or error param in final URL") { Data = { { "Url", uri.ToString() } } };
		}
	}
}
