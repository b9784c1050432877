namespace Galsatix.AccountsApi.Client.Models.Dto
{
	using System.Runtime.Serialization;

	/// <summary>
	/// Represents the response to register a product.
	/// </summary>
	[DataContract]
	public class RegisterProductResponse : BaseResponse
	{
	}
}
