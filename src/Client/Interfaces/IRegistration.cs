/*
 * Creates or modifies a registration and reads its overview, its details or the current licenses.
 * The read calls also come in a form with no arguments.
 */
using System;
using System.Threading.Tasks;
using Galsatix.AccountsApi.Client.Models.Dto;

namespace Galsatix.AccountsApi.Client.Interfaces
{
    public interface IRegistration
    {
        Task<CreateRegistrationResponse> CreateRegistrationAsync(CreateRegistrationRequest request);
        Task<ModifyRegistrationResponse> ModifyRegistrationAsync(ModifyRegistrationRequest request);
        /// <summary>
        /// startDate defaults to null; a ModifyRegistrationRequest built with its own constructor
        /// starts at the current UTC time.
        /// </summary>
        Task<ModifyRegistrationResponse> ModifyRegistrationAsync(string modificationCode, DateTime? startDate = null);
        Task<GetRegistrationOverviewResponse> GetRegistrationOverviewAsync(GetRegistrationOverviewRequest request);
        Task<GetRegistrationOverviewResponse> GetRegistrationOverviewAsync();
        Task<GetRegistrationDetailsResponse> GetRegistrationDetailsAsync(GetRegistrationDetailsRequest request);
        Task<GetRegistrationDetailsResponse> GetRegistrationDetailsAsync();
        Task<GetCurrentLicensesResponse> GetCurrentLicensesAsync(GetCurrentLicensesRequest request);
        Task<GetCurrentLicensesResponse> GetCurrentLicensesAsync();
    }
}
