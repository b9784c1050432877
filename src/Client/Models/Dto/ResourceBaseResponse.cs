namespace Galsatix.AccountsApi.Client.Models.Dto
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Represent the base response class for any API response.
    /// </summary>
    [DataContract]
	public abstract partial class ResourceBaseResponse : BaseResponse
	{
	}
}
