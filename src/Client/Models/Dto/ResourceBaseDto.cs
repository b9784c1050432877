using System.Runtime.Serialization;
using Galsatix.AccountsApi.Client.Models.Dto;

namespace Galsatix.AccountsApi.Client.Models.Dto
{
    public abstract partial class ResourceBaseRequest
    {
        /// <summary>
        /// Sets the token used to identify the product instance.
        /// </summary>
        public string ClientId { get; set; }
    }

    public abstract partial class ResourceBaseResponse
    {
        /// <summary>
        /// Unique Identifier of the account resource
        /// </summary>
        [DataMember]
        public int? AccountId { get; set; }
    }
}
