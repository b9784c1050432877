/*
 * Imports licenses from a LicensesRequest in one call.
 */
using Galsatix.AccountsApi.Client.Models.Dto;
using System.Threading.Tasks;

namespace Galsatix.AccountsApi.Client.Interfaces
{
    public interface IImport
    {
        Task<LicensesResponse> ImportLicensesAsync(LicensesRequest request);
    }
}
