namespace Galsatix.AccountsApi.Client.Models.Dto
{
	using System.Runtime.Serialization;

	/// <summary>
	/// FreeLicenseUpgradeResponse.
	/// </summary>
	[DataContract]
	public class FreeLicenseUpgradeResponse : VerifyFreeLicenseUpgradeResponse
	{
		/// <summary>
		/// Gets or sets the new product key.
		/// </summary>
		/// <value>
		/// The new product key.
		/// </value>
		[DataMember]
		public string ProductKey { get; set; }
	}
}
