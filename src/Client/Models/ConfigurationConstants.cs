/*
 * Holds the accounts API client's compile-time constants: HTTP header names, a request timeout, a
 * binding name, the user agent, relative endpoint paths, and base URLs with token paths for
 * production, staging and test. The class is internal, so only code in the same assembly can read
 * these values.
 */
namespace Galsatix.AccountsApi.Client.Models
{
    internal static class ConfigurationConstants
    {
        // all endpoints end without a trailing /
        #region Header information
        public const string HeaderKeyProductCode = "X-Galsatix-ProductCode";
        public const string HeaderKeyImpersonationToken = "X-Galsatix-ImpersonationToken";
        public const string HeaderKeyProductKey = "X-ProductKey-Authorization";
        #endregion

        /// <summary>
        /// The value is in milliseconds, so 60000 ms is the 60 seconds noted beside it.
        /// </summary>
        public const int RequestTimeout = 60000; // 60 secs
        public const string BindingName = "AccountsApi";

        public const string UserAgent = "AccountsApi.Client";

        #region Endpoint mappings
        /// <summary>
        /// Each path starts with a slash, so it can follow a base URL that has no trailing slash.
        /// </summary>
        public const string ContactEndpoint = "/Contact";

        public const string RegistrationEndpoint = "/Registration";

        public const string LicenseEndpoint = "/License";

        public const string PurchaseEndpoint = "/Purchase";

        public const string UsageEndpoint = "/Usage";

        public const string EventEndpoint = "/Event";

        public const string SalesforceEndpoint = "/Salesforce";

        public const string LocationEndpoint = "/Location";

        public const string ImportEndpoint = "/Import";

        public const string ReportEndpoint = "/Report";

        public const string PartnerAutomation = "/PartnerAutomation";

        public const string ProductRegistrationEndpoint = "/auth/register";

        /// <summary>
        /// Same registration path as ProductRegistrationEndpoint, without the /auth prefix.
        /// </summary>
        public const string LocalhostProductRegistrationEndpoint = "/register";
        #endregion

        #region Service Urls

        /// <summary>
        /// Base URLs end in /v2 with no trailing slash, and each is followed by its own token path,
        /// which is /auth/token for all three environments.
        /// </summary>
        public const string ProductionServiceBaseUrl = "https://api.vendor.example/accounts/v2";

        public const string ProductionAuthEndpoint = "/auth/token";

        public const string StagingServiceBaseUrl = "https://stgapi.vendor.example/accounts/v2";

        public const string StagingAuthEndpoint = "/auth/token";

        public const string TestServiceBaseUrl = "";

        public const string TestAuthEndpoint = "/auth/token";

        #endregion

    }

}
