/*
 * Starts account and license exports and queries their status. ExportStatusResponse lists each
 * export record with its status and resource path.
 */
using System.Threading.Tasks;
using Galsatix.AccountsApi.Client.Models.Dto;

namespace Galsatix.AccountsApi.Client.Interfaces
{
    public interface IReport
    {
        Task<ExportAccountsAsyncResponse> ExportAccountsAsync(ExportAccountsAsyncRequest request);
        Task<ExportLicensesAsyncResponse> ExportLicensesAsync(ExportLicensesAsyncRequest request);
        Task<ExportStatusResponse> ExportStatus(ExportStatusRequest request);
    }
}
