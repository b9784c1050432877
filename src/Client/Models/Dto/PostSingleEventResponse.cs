namespace Galsatix.AccountsApi.Client.Models.Dto
{
	using System.Runtime.Serialization;

	/// <summary>
	/// PostSingleEventResponse.
	/// </summary>
	[DataContract]
	public class PostSingleEventResponse : BaseResponse
	{
	}
}
