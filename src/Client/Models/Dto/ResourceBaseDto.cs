using System.Runtime.Serialization;
using Galsatix.AccountsApi.Client.Models.Dto;

namespace Galsatix.AccountsApi.Client.Models.Dto
{
    [DataContract]
    public abstract class ResourceBaseRequest : BaseRequest
    {
        /// <summary>
        /// Sets the token used to identify the product instance.
        /// </summary>
        public string ClientId { get; set; }
    }

    [DataContract]
    public abstract class ResourceBaseResponse : BaseResponse
    {
        /// <summary>
        /// Unique Identifier of the account resource
        /// </summary>
        [DataMember]
        public int? AccountId { get; set; }
    }
}
