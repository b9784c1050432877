namespace Galsatix.AccountsApi.Client.Models.Dto
{
	using System.Runtime.Serialization;

	/// <summary>
	/// SetLicensePropertiesResponse
	/// </summary>
	[DataContract]
	public class SetLicensePropertiesResponse : ResourceBaseResponse
	{
		/// <summary>
		/// Gets or sets the license id.
		/// </summary>
		/// <value>
		/// The license id.
		/// </value>
		[DataMember]
		public int LicenseId { get; set; }
	}
}
