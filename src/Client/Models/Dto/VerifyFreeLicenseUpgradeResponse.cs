namespace Galsatix.AccountsApi.Client.Models.Dto
{
	using System.Runtime.Serialization;

	/// <summary>
	/// VerifyFreeLicenseUpgradeResponse.
	/// </summary>
	[DataContract]
	public partial class VerifyFreeLicenseUpgradeResponse : ResourceBaseResponse
	{
		/// <summary>
		/// Gets or sets the target product name.
		/// </summary>
		/// <value>
		/// The target product name.
		/// </value>
		[DataMember]
		public string TargetProductName { get; set; }
	}
}
