namespace Galsatix.AccountsApi.Client.Models.Dto
{
	using System.Runtime.Serialization;

	/// <summary>
	/// InsertProductKeyRequest
	/// </summary>
	[DataContract]
	public class InsertProductKeyRequest : ResourceBaseRequest
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="InsertProductKeyRequest" /> class.
		/// </summary>
		public InsertProductKeyRequest()
		{
			// MetaData is never null after construction, though Valid does not check it.
			MetaData = new ParameterCollection();
		}

		/// <summary>
		/// Gets or sets the license id.
		/// </summary>
		/// <value>
		/// The license id.
		/// </value>
		[DataMember]
		public int LicenseId { get; set; }

		/// <summary>
		/// Gets or sets the product key.
		/// </summary>
		/// <value>
		/// The product key.
		/// </value>
		[DataMember]
		public string ProductKey { get; set; }

		/// <summary>
		/// Gets or sets the meta data.
		/// </summary>
		/// <value>
		/// The meta data.
		/// </value>
		[DataMember]
		public ParameterCollection MetaData { get; set; }

		/// <summary>
		/// Gets a value indicating whether [valid].
		/// </summary>
		/// <value>
		/// <c>true</c> if [valid]; otherwise, <c>false</c>.
		/// </value>
		public override bool Valid
		{
			get
			{
				// LicenseId must be positive, so the default of zero fails. A key of only
				// whitespace also fails.
				return base.Valid && LicenseId > 0 && !string.IsNullOrWhiteSpace(ProductKey);
			}
		}
	}
}
