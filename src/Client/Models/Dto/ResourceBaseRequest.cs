namespace Galsatix.AccountsApi.Client.Models.Dto
{
	using System.Runtime.Serialization;
	using Helpers;

	/// <summary>
	/// Represent the base request for all the API requests.
	/// </summary>
	[DataContract]
	public abstract partial class ResourceBaseRequest : BaseRequest
	{
		/// <summary>
		/// Gets or sets the authorization token.
		/// </summary>
		/// <value>
		/// The authorization token.
		/// </value>
		public string AuthorizationToken { get; set; }

	    /// <summary>
		/// Gets the request body.
		/// </summary>
		public override string RequestBody
		{
			get
			{
				// A null from SerializeRequest becomes an empty string, so RequestBody is never
				// null.
				return SerializeRequest() ?? string.Empty;
			}
		}

		/// <summary>
		/// Gets the authorization header.
		/// </summary>
		/// <value>
		/// The authorization header.
		/// </value>
		public string AuthorizationHeader { get { return $"Bearer {AuthorizationToken}"; } }

        /// <summary>
		/// Serialize the request to text.
		/// </summary>
		/// <returns>The serialized request.</returns>
		protected virtual string SerializeRequest()
		{
			return Serializer.Serialize(this);
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="ResourceBaseRequest"/> is valid.
		/// </summary>
		/// <value>
		///   <c>true</c> if valid; otherwise, <c>false</c>.
		/// </value>
		public override bool Valid
		{
			get
			{
				// Only the token is checked here; subclasses add their own rules on top of
				// base.Valid.
				return !string.IsNullOrWhiteSpace(AuthorizationToken);
			}
		}
	}
}
