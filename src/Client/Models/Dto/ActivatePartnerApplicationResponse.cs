namespace Galsatix.AccountsApi.Client.Models.Dto
{
	using System.Runtime.Serialization;

	/// <summary>
	/// Represents the response object for the activate partner application request.
	/// </summary>
	[DataContract]
	public class ActivatePartnerApplicationResponse : ResourceBaseResponse
	{
	}
}
