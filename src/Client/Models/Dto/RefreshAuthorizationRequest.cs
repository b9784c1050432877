namespace Galsatix.AccountsApi.Client.Models.Dto
{
	using System.Net;
	using System.Runtime.Serialization;
	using System.Security.Principal;
	using System.Text;

	/// <summary>
	/// Represents the authentication request for the Access Token endpoint.
	/// </summary>
	[DataContract]
	public class RefreshAuthorizationRequest : BaseRequest
	{
		/// <summary>
		/// Gets or sets the refresh token.
		/// </summary>
		/// <value>The refresh token.</value>
		[DataMember(Name = "refresh_token")]
		public string RefreshToken { get; set; }

		/// <summary>
		/// Gets or sets the client id.
		/// </summary>
		/// <value>The client id.</value>
		[DataMember(Name = "client_id")]
		public string ClientId { get; set; }

        /// <summary>
        /// Gets the grant type.
        /// </summary>
        [DataMember(Name = "grant_type")]
        public const string GrantType = "refresh_token";

        /// <summary>
        /// Gets the request body.
        /// </summary>
        public override string RequestBody
		{
			get
			{
				// Same form-encoded layout as the password grant. The refresh token and client id
				// are URL-encoded; the constant grant type is not.
				var requestBody = new StringBuilder();

				// A null refresh token becomes an empty field, giving
				// "refresh_token=&client_id=...".
				requestBody.Append($"refresh_token={WebUtility.UrlEncode(RefreshToken)}");
			    requestBody.Append("&");
				requestBody.Append($"client_id={WebUtility.UrlEncode(ClientId)}");
			    requestBody.Append("&");
			    requestBody.Append($"grant_type={GrantType}");
				return requestBody.ToString();
			}
		}

		/// <summary>
		/// Determines whether is valid or not.
		/// </summary>
		/// <returns>True if valid, otherwise returns false.</returns>
		public override bool Valid
		{
			get
			{
				// Both the refresh token and the client id must hold non-whitespace text. No
				// username or password is involved in this grant.
				return !string.IsNullOrWhiteSpace(RefreshToken) && !string.IsNullOrWhiteSpace(ClientId);
			}
		}
	}
}
