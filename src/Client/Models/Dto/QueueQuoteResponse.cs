namespace Galsatix.AccountsApi.Client.Models.Dto
{
	using System.Runtime.Serialization;

	/// <summary>
	/// QueueQuoteResponse.
	/// </summary>
	[DataContract]
	public class QueueQuoteResponse : ResourceBaseResponse
	{
	}
}
