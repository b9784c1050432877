/*
 * Request and response for reading a resource's current licenses.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Galsatix.AccountsApi.Client.Models.Dto
{
    [DataContract]
    public class GetCurrentLicensesRequest : ResourceBaseRequest
    {
        /// <summary>
        /// Adds no check beyond the base class's Valid.
        /// </summary>
        public override bool Valid
        {
            get
            {
                return base.Valid;
            }
        }
    }

    [DataContract]
    public class GetCurrentLicensesResponse : ResourceBaseResponse
    {
        [DataMember]
        public List<License> Licenses { get; set; }
    }
}
