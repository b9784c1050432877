namespace Galsatix.AccountsApi.Client.Models.Dto
{
	using System.Runtime.Serialization;

	/// <summary>
	/// LicencesResponse.
	/// </summary>
	[DataContract]
	public class LicensesResponse : ResourceBaseResponse
	{
	}
}
