using Galsatix.AccountsApi.Client.Models;
using Galsatix.AccountsApi.Client.Models.Dto;

namespace Galsatix.AccountsApi.Client.Interfaces
{
    /// <summary>
    /// Combines every operation group into one client. The properties below hold state shared by
    /// all calls rather than per-request data.
    /// </summary>
    public interface IAccountsApiClient : 
        IAuthorization, 
        IContact, 
        IRegisterProduct, 
        IRegistration, 
        IEvent, 
        IUsage, 
        IPurchase,
        ISalesforce,
        ILicense,
        ILocation,
        IImport,
        IReport,
        IPartnerAutomation
    {
        /// <summary>
        /// Sets the product code that identifies the product.
        /// </summary>
        string ProductCode { get; set; }

        /// <summary>
        /// Sets the token used to authenticate the client.
        /// </summary>
        string AuthorizationToken { get; set; }

        /// <summary>
        /// Sets the client identifier used to identify the product instance.
        /// </summary>
        string ClientId { get; set; }

        /// <summary>
        /// Set the service configuration object.
        /// </summary>
        Helpers.IConfiguration Configuration { get; set; }

        /// <summary>
        /// Sets the token used to impersonate a keysonline user.
        /// </summary>
        string ImpersonationToken { get; set; }
    }
}
