/*
 * License operations: requesting and verifying a free upgrade, looking up a license, inserting a
 * product key and setting license properties. All but the last also take just the product key,
 * plus a license id for insertion.
 */
using Galsatix.AccountsApi.Client.Models.Dto;
using System.Threading.Tasks;

namespace Galsatix.AccountsApi.Client.Interfaces
{
    public interface ILicense
    {
        Task<FreeLicenseUpgradeResponse> FreeLicenseUpgradeAsync(FreeLicenseUpgradeRequest request);
        Task<FreeLicenseUpgradeResponse> FreeLicenseUpgradeAsync(string productKey);
        Task<VerifyFreeLicenseUpgradeResponse> VerifyFreeLicenseUpgradeAsync(VerifyFreeLicenseUpgradeRequest request);
        Task<VerifyFreeLicenseUpgradeResponse> VerifyFreeLicenseUpgradeAsync(string productKey);
        Task<SearchLicenseResponse> SearchLicenseAsync(SearchLicenseRequest request);
        Task<SearchLicenseResponse> SearchLicenseAsync(string productKey);
        Task<InsertProductKeyResponse> InsertProductKeyAsync(InsertProductKeyRequest request);
        Task<InsertProductKeyResponse> InsertProductKeyAsync(int licenseId, string productKey);
        /// <summary>
        /// Has no shorthand; the product key, name, notes and seat count travel in the request.
        /// </summary>
        Task<SetLicensePropertiesResponse> SetLicensePropertiesAsync(SetLicensePropertiesRequest request);
    }
}
