using System.Runtime.Serialization;
using System.Collections.Generic;
using Galsatix.AccountsApi.Client.Models.Dto;

namespace Galsatix.AccountsApi.Client.Models.Dto
{
    [DataContract]
    public class GetGeoLocationRequest : ResourceBaseRequest
    {
        [DataMember]
        public string IpAddress { get; set; }
    }

    [DataContract]
    public class GetGeoLocationResponse : BaseResponse
    {
        [DataMember]
        public GeoLocation Location { get; set; }
    }

    [DataContract]
    public class GeoLocation
    {
        [DataMember]
        public string City { get; set; }

        [DataMember]
        public string State { get; set; }

        [DataMember]
        public string CountryIso2 { get; set; }
    }

    [DataContract]
    public class LookupCountryRequest : ResourceBaseRequest
    {
        [DataMember]
        public string CountryName { get; set; }
    }

    [DataContract]
    public class LookupCountryResponse : BaseResponse
    {
        [DataMember]
        public List<LocalizedCountry> LocalizedCountries { get; set; }
    }

    [DataContract]
    public class LocalizedCountry
    {
        [DataMember(IsRequired = true)]
        public string CountryIso2 { get; set; }

        [DataMember(IsRequired = true)]
        public string CountryName { get; set; }

        [DataMember]
        public bool IsPreferred { get; set; }
    }
}
