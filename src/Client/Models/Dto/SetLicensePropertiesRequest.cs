namespace Galsatix.AccountsApi.Client.Models.Dto
{
	using System.Runtime.Serialization;

	/// <summary>
	/// SetLicensePropertiesRequest
	/// </summary>
	[DataContract]
	public partial class SetLicensePropertiesRequest : ResourceBaseRequest
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SetLicensePropertiesRequest" /> class.
		/// </summary>
		public SetLicensePropertiesRequest()
		{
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
		/// Gets or sets the internal key.
		/// </summary>
		/// <value>
		/// The internal key.
		/// </value>
		[DataMember]
		public string InternalKey { get; set; }

		/// <summary>
		/// Gets or sets the friendly name.
		/// </summary>
		/// <value>
		/// The friendly name.
		/// </value>
		[DataMember]
		public string FriendlyName { get; set; }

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
				// Valid needs the token, a licence named by a positive LicenseId or a non-blank
				// InternalKey, and something to set: a non-blank FriendlyName or at least one
				// MetaData entry. LicenseId 0 with a blank InternalKey fails.
				return base.Valid && (LicenseId > 0 || !string.IsNullOrWhiteSpace(InternalKey))
					   && (!string.IsNullOrWhiteSpace(FriendlyName) || (MetaData != null && MetaData.Count > 0));
			}
		}
	}
}
