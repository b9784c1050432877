/*
 * Production settings: the parameterless constructor runs the base defaults, then sets the base
 * URL, token path and expected certificate subject. The other constructor leaves
 * CertificateSubject null, so AccountsWebClient then accepts any of the known subjects in
 * Certificates.
 */
using Galsatix.AccountsApi.Client.Models;

namespace Galsatix.AccountsApi.Client.Helpers
{
    public class ProductionConfiguration : ConfigurationBase
    {
        public ProductionConfiguration()
            : base ()
        {
            ServiceBaseUrl = "https://api.vendor.example/accounts/v2";
            AuthorizationEndpoint = "/auth/token";
            CertificateSubject = "CN=*.vendor.example"; 
        }

        public ProductionConfiguration(string serviceBaseUrl, string authEndpoint, int requestTimeout = ConfigurationConstants.RequestTimeout)
            : base (serviceBaseUrl, authEndpoint, requestTimeout)
        {
        }
    }    
}
