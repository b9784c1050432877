namespace Galsatix.AccountsApi.Client.Models.Dto
{
	/// <summary>
	/// GetCurrentContactRequest.
	/// </summary>
	public class GetCurrentContactRequest : ResourceBaseRequest
	{
	}
}
