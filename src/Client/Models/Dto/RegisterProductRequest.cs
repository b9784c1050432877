namespace Galsatix.AccountsApi.Client.Models.Dto
{
	using System.Runtime.Serialization;
	using System.Text;
	using Galsatix.AccountsApi.Client.Helpers;
	using Galsatix.AccountsApi.Client.Models;

	/// <summary>
	/// Represents the request to register a product.
	/// </summary>
	[DataContract]
	public partial class RegisterProductRequest : BaseRequest
	{
		/// <summary>
		/// Gets or sets the product code.
		/// </summary>
		/// <value>
		/// The product code.
		/// </value>
		[DataMember]
		public string ProductCode { get; set; }

		/// <summary>
		/// Gets or sets the product key.
		/// </summary>
		/// <value>
		/// The product key.
		/// </value>
		[DataMember]
		public string ProductKey { get; set; }

		/// <summary>
		/// Gets or sets the client identifier.
		/// </summary>
		/// <value>
		/// The client identifier.
		/// </value>
		[DataMember]
		public string ClientId { get; set; }

		/// <summary>
		/// Gets or sets the additional parameters.
		/// </summary>
		/// <value>
		/// The additional parameters.
		/// </value>
		[DataMember]
		public ParameterCollection AdditionalParameters { get; set; }

		/// <summary>
		/// Gets or sets the cookie parameters.
		/// </summary>
		/// <value>
		/// The cookie parameters.
		/// </value>
		[DataMember]
		public ParameterCollection CookieParameters { get; set; }

		/// <summary>
		/// Gets or sets the distributor account identifier.
		/// </summary>
		/// <value>
		/// The distributor account identifier.
		/// </value>
		[DataMember]
		public int? DistributorAccountId { get; set; }

		/// <summary>
		/// Gets or sets the product instance identifier.
		/// </summary>
		/// <value>
		/// The product instance identifier.
		/// </value>
		[DataMember]
		public string ProductInstanceId { get; set; }

		/// <summary>
		/// Gets or sets the query string parameters.
		/// </summary>
		/// <value>
		/// The query string parameters.
		/// </value>
		[DataMember]
		public ParameterCollection QueryStringParameters { get; set; }

		/// <summary>
		/// Gets or sets the reseller account identifier.
		/// </summary>
		/// <value>
		/// The reseller account identifier.
		/// </value>
		[DataMember]
		public int? ResellerAccountId { get; set; }

		/// <summary>
		/// Gets or sets the registration template code.
		/// </summary>
		/// <value>
		/// The registration template code.
		/// </value>
		[DataMember]
		public string RegistrationTemplateCode { get; set; }

		/// <summary>
		/// Gets the request body.
		/// </summary>
		public override string RequestBody
		{
			get
			{
				// The body is the whole object passed through Serializer, not a form body like the
				// token requests. Username and Password carry no DataMember attribute; they feed
				// AuthorizationHeader.
				return SerializeRequest();
			}
		}

		/// <summary>
		/// Gets or sets the username.
		/// </summary>
		/// <value>
		/// The username.
		/// </value>
		public string Username { get; set; }

		/// <summary>
		/// Gets or sets the password.
		/// </summary>
		/// <value>
		/// The password.
		/// </value>
		public string Password { get; set; }

		/// <summary>
		/// Serializes the request.
		/// </summary>
		/// <returns>
		/// The serialized request.
		/// </returns>
		protected virtual string SerializeRequest()
		{
			// Virtual, so a subclass can change the body format without touching RequestBody.
			return Serializer.Serialize(this);
		}

		/// <summary>
		/// Gets the authorization header.
		/// </summary>
		/// <value>
		/// The authorization header.
		/// </value>
		public string AuthorizationHeader
		{
			get
			{
				// Any failure while encoding yields a null header instead of an exception.
				try
				{
					// Example: Username "ann" and Password "pw" give "ann:pw", which encodes to
					// "Basic YW5uOnB3". A null username is interpolated as empty, giving ":pw".
					string info64 = System.Convert.ToBase64String(Encoding.UTF8.GetBytes($"{Username}:{Password}"));
					return $"Basic {info64}";
				}
				catch (System.Exception)
				{
				}

				return null;
			}
		}

        /// <summary>
        /// Gets the X-ProductKey authorization header.
        /// </summary>
        /// <value>
        /// The X-ProductKey authorization header.
        /// </value>
        public string XProductKeyAuthorizationHeader
        {
            get
            {
                // A whitespace-only key counts as absent, so Valid will not accept it in place of
                // credentials.
                if (string.IsNullOrWhiteSpace(ProductKey))
                {
                    return null;
                }

                // Any other key is returned verbatim, without trimming.
                return ProductKey;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="BaseRequest"/> is valid.
        /// </summary>
        /// <value>
        ///   <c>true</c> if valid; otherwise, <c>false</c>.
        /// </value>
        public override bool Valid
		{
			get
			{
                // Either both Username and Password or a product key must be present. ProductCode
                // and ClientId are always required. Example: a key, a code and a client id give
                // true; a username without a password and no key gives false.
                if (((!string.IsNullOrWhiteSpace(Username) && !string.IsNullOrWhiteSpace(Password)) || !string.IsNullOrWhiteSpace(XProductKeyAuthorizationHeader)) && !string.IsNullOrWhiteSpace(ProductCode) && !string.IsNullOrWhiteSpace(ClientId))
                {
                    return true;
                }

                return false;
			}
		}
	}
}
