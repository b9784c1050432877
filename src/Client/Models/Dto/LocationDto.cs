/*
 * Adds members for IP geolocation and country lookup requests and responses, plus the GeoLocation
 * and LocalizedCountry result types.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;
using Galsatix.AccountsApi.Client.Models.Dto;

namespace Galsatix.AccountsApi.Client.Models.Dto
{
    public partial class GetGeoLocationRequest
    {
        [DataMember]
        public string IpAddress { get; set; }
    }

    public partial class GetGeoLocationResponse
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

    public partial class LookupCountryRequest
    {
        [DataMember]
        public string CountryName { get; set; }
    }

    public partial class LookupCountryResponse
    {
        [DataMember]
        public List<LocalizedCountry> LocalizedCountries { get; set; }
    }

    [DataContract]
    public class LocalizedCountry
    {
        /// <summary>
        /// Marked required, so a LocalizedCountry missing CountryIso2 or CountryName makes
        /// DataContractJsonSerializer throw. Serializer.Deserialize turns that into null, and
        /// GetResponseObject turns the null into an error response.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string CountryIso2 { get; set; }

        [DataMember(IsRequired = true)]
        public string CountryName { get; set; }

        /// <summary>
        /// Optional; when absent from the JSON, it reads false.
        /// </summary>
        [DataMember]
        public bool IsPreferred { get; set; }
    }
}
