namespace Galsatix.AccountsApi.Client.Models.Dto
{
	using System.Runtime.Serialization;

	/// <summary>
	/// UploadEventsResponse.
	/// </summary>
	[DataContract]
	public class UploadEventsResponse : BaseResponse
	{
	}
}
