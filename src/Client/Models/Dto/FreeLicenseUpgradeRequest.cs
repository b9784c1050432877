namespace Galsatix.AccountsApi.Client.Models.Dto
{
	using System.Runtime.Serialization;

	/// <summary>
	/// FreeLicenseUpgradeRequest.
	/// </summary>
	[DataContract]
	public class FreeLicenseUpgradeRequest : VerifyFreeLicenseUpgradeRequest
	{
	}
}
