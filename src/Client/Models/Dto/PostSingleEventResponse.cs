namespace Galsatix.AccountsApi.Client.Models.Dto
{
	using System.Runtime.Serialization;

	/// <summary>
	/// PostEventResponse.
	/// </summary>
	[DataContract]
	public class PostSingleEventResponse : BaseResponse
	{
	}
}
