/*
 * Looks up a geographic location and localized country names, each from its request object.
 */
using Galsatix.AccountsApi.Client.Models.Dto;
using System.Threading.Tasks;

namespace Galsatix.AccountsApi.Client.Interfaces
{
    public interface ILocation
    {
        Task<GetGeoLocationResponse> GetGeoLocationAsync(GetGeoLocationRequest request);
        Task<LookupCountryResponse> LookupCountryAsync(LookupCountryRequest request);
    }
}
