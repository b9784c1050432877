namespace Galsatix.AccountsApi.Client.Models.Dto
{
	/// <summary>
	/// GetCurrentContactForAccountRequest.
	/// </summary>
	public class GetCurrentContactRequest : ResourceBaseRequest
	{
	}
}
