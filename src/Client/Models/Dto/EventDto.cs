using System;
using System.Runtime.Serialization;
using Galsatix.AccountsApi.Client.Models.Dto;

namespace Galsatix.AccountsApi.Client.Models.Dto
{
    public partial class PostBatchEventResponse
    {
        /// <summary>
        /// Instantiates a new instance of the PostBatchEventResponse object.
        /// </summary>
        public PostBatchEventResponse()
        {
            // DataContractJsonSerializer skips constructors, so a deserialized instance that lacks
            // ResultList has it null, not empty.
            ResultList = new System.Collections.Generic.List<Result>();
        }

        /// <summary>
        /// List of result objects.
        /// </summary>
        [DataMember]
        public System.Collections.Generic.List<Result> ResultList { get; set; }
    }
}
