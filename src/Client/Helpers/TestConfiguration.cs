/*
 * Test settings: the parameterless constructor expects the test certificate subject, while the
 * parameterised one leaves it null, so AccountsWebClient falls back to the known subjects.
 */
using Galsatix.AccountsApi.Client.Models;

namespace Galsatix.AccountsApi.Client.Helpers
{
    public class TestConfiguration : ConfigurationBase
    {
        public TestConfiguration()
            : base()
        {
               ServiceBaseUrl = "";
            AuthorizationEndpoint = "/auth/token";
                CertificateSubject = "CN=*-test.vendor.example"; 
        }


        public TestConfiguration(string serviceBaseUrl, string authEndpoint, int requestTimeout = ConfigurationConstants.RequestTimeout)
            : base(serviceBaseUrl, authEndpoint, requestTimeout)
        {
        }
    }
}
