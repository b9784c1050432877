namespace Galsatix.AccountsApi.Client.Helpers
{
    public abstract class ConfigurationBase : IConfiguration
    {
        public ConfigurationBase()
        {
            RequestTimeout = 60000;
            ProductRegistrationEndpoint = "/auth/register";
        }

        public ConfigurationBase(string serviceBaseUrl, string authEndpoint, int requestTimeout = 60000)
        {
            ServiceBaseUrl = serviceBaseUrl;
            AuthorizationEndpoint = authEndpoint;
            RequestTimeout = requestTimeout;
            ProductRegistrationEndpoint = "/auth/register";
        }
    }
}
