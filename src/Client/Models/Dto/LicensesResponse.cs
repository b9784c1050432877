namespace Galsatix.AccountsApi.Client.Models.Dto
{
	using System.Runtime.Serialization;

	/// <summary>
	/// LicensesResponse.
	/// </summary>
	[DataContract]
	public class LicensesResponse : ResourceBaseResponse
	{
	}
}
