namespace Galsatix.AccountsApi.Client.Models.Dto
{
	using System.Net;
	using System.Runtime.Serialization;
	using System.Text;

	/// <summary>
	/// Represents the authentication request for the Access Token endpoint.
	/// </summary>
	[DataContract]
	public class AuthorizationRequest : BaseRequest
	{
		/// <summary>
		/// Gets or sets the username.
		/// </summary>
		/// <value>The username.</value>
		[DataMember(Name = "username")]
		public string Username { get; set; }

		/// <summary>
		/// Gets or sets the password.
		/// </summary>
		/// <value>The password.</value>
		[DataMember(Name = "password")]
		public string Password { get; set; }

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
		public const string GrantType = "password";

		/// <summary>
		/// Gets the request body.
		/// </summary>
		public override string RequestBody
		{
			get
			{
			    // Builds a form-encoded body. Each user value is URL-encoded, so an '&' or '='
			    // inside a password cannot split or add a field.
			    var requestBody = new StringBuilder();

			    // A null value becomes an empty field, giving "username=&password=...".
			    requestBody.Append($"username={WebUtility.UrlEncode(Username)}");
			    requestBody.Append("&");
			    requestBody.Append($"password={WebUtility.UrlEncode(Password)}");
			    requestBody.Append("&");
			    requestBody.Append($"client_id={WebUtility.UrlEncode(ClientId)}");
			    requestBody.Append("&");
			    // GrantType is the constant "password", which has no reserved characters, so it is
			    // appended without encoding.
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
				// A whitespace-only username, password or client id makes the request invalid.
				return !string.IsNullOrWhiteSpace(Username) && !string.IsNullOrWhiteSpace(Password) && !string.IsNullOrWhiteSpace(ClientId);
			}
		}
	}
}
