/*
 * Supplies defaults shared by the concrete configurations: both constructors set RequestTimeout
 * and the product registration path, and the second also takes the service base URL and
 * authorization path from the caller. Proxy and certificate settings keep their type defaults.
 */
using Galsatix.AccountsApi.Client.Models;

namespace Galsatix.AccountsApi.Client.Helpers
{
    public abstract class ConfigurationBase : IConfiguration
    {
        public ConfigurationBase()
        {
            RequestTimeout = ConfigurationConstants.RequestTimeout;
            ProductRegistrationEndpoint = "/auth/register";
        }

        public ConfigurationBase(string serviceBaseUrl, string authEndpoint, int requestTimeout = ConfigurationConstants.RequestTimeout)
        {
            ServiceBaseUrl = serviceBaseUrl;
            AuthorizationEndpoint = authEndpoint;
            RequestTimeout = requestTimeout;
            ProductRegistrationEndpoint = "/auth/register";
        }
    }
}
