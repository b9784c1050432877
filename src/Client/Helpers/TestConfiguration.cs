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


        public TestConfiguration(string serviceBaseUrl, string authEndpoint, int requestTimeout = 60000)
            : base(serviceBaseUrl, authEndpoint, requestTimeout)
        {
        }
    }
}
