namespace Galsatix.AccountsApi.Client.Models.Dto
{
	using System.Runtime.Serialization;

	/// <summary>
	/// Represents the authentication response of the Access Token endpoint.
	/// </summary>
	[DataContract]
	public partial class AuthorizationResponse : BaseResponse
	{
		/// <summary>
		/// Gets or sets the authorization token.
		/// </summary>
		/// <value>The authorization token.</value>
		[DataMember(Name = "access_token")]
		public string AuthorizationToken { get; set; }

		/// <summary>
		/// Gets or sets the token type.
		/// </summary>
		/// <value>The token type.</value>
		[DataMember(Name = "token_type")]
		public string TokenType { get; set; }

		/// <summary>
		/// Gets or sets the expires in.
		/// </summary>
		/// <value>The expires in.</value>
		[DataMember(Name = "expires_in")]
		public long ExpiresIn { get; set; }

		/// <summary>
		/// Gets or sets the refresh token.
		/// </summary>
		/// <value>The refresh token.</value>
		[DataMember(Name = "refresh_token")]
		public string RefreshToken { get; set; }
	}
}
