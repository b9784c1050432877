/*
 * Options sent with CreateRegistrationRequest, whose constructor creates one with both flags on.
 */
using System.Runtime.Serialization;
using Galsatix.AccountsApi.Client.Models.Dto;

namespace Galsatix.AccountsApi.Client.Models.Dto
{
    [DataContract]
    public class CreateRegistrationOptions
    {
        /// <summary>
        /// Both flags default to true for objects built in code. DataContractJsonSerializer does
        /// not run this constructor, so a flag missing from deserialized JSON reads false.
        /// </summary>
        public CreateRegistrationOptions()
        {
            MatchSimilarAccount = true;
            HandleExistingAccountVerification = true;
        }

        [DataMember]
        public bool MatchSimilarAccount { get; set; }
        [DataMember]
        public bool HandleExistingAccountVerification { get; set; }
    }
}
