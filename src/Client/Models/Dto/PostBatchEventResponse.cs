namespace Galsatix.AccountsApi.Client.Models.Dto
{
	using System.Runtime.Serialization;

	/// <summary>
	/// PostBatchEventResponse.
	/// </summary>
	[DataContract]
	public partial class PostBatchEventResponse : BaseResponse
	{
	}
}
