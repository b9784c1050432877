namespace Galsatix.AccountsApi.Client.Models.Dto
{
	using System.Runtime.Serialization;

	/// <summary>
	/// Represents the refresh response of the Access Token endpoint.
	/// </summary>
	[DataContract]
	public class RefreshAuthorizationResponse : AuthorizationResponse
	{
	}
}
