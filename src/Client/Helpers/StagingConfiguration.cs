/*
 * Staging settings, built like the production ones and expecting the same certificate subject. The
 * parameterised constructor leaves CertificateSubject null, so the known subjects in Certificates
 * are accepted instead.
 */
using Galsatix.AccountsApi.Client.Models;

namespace Galsatix.AccountsApi.Client.Helpers
{
    public class StagingConfiguration : ConfigurationBase
    {
        public StagingConfiguration()
            : base()
        {
            ServiceBaseUrl = "https://stgapi.vendor.example/accounts/v2";
            AuthorizationEndpoint = "/auth/token";
            CertificateSubject = "CN=*.vendor.example"; 
        }


        public StagingConfiguration(string serviceBaseUrl, string authEndpoint, int requestTimeout = ConfigurationConstants.RequestTimeout)
            : base(serviceBaseUrl, authEndpoint, requestTimeout)
        {
        }
    }
}
