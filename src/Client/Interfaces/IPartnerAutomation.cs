/*
 * Creates and activates partner applications, each from a request object.
 */
using System.Threading.Tasks;
using Galsatix.AccountsApi.Client.Models.Dto;

namespace Galsatix.AccountsApi.Client.Interfaces
{
    public interface IPartnerAutomation
    {
        Task<CreatePartnerApplicationResponse> CreatePartnerApplication(CreatePartnerApplicationRequest request);
        Task<ActivatePartnerApplicationResponse> ActivatePartnerApplication(ActivatePartnerApplicationRequest request);
    }
}
