namespace Galsatix.AccountsApi.Client.Helpers
{
    /// <summary>
    /// A plain settings class despite its name. AccountsWebClient reads it for proxy, headers,
    /// timeout and certificate checks.
    /// </summary>
    public class IConfiguration
    {
        //Endpoint of the accounts service
        public string ServiceBaseUrl { get; set; }

        //Path of the authentication endpoint
        public string AuthorizationEndpoint { get; set; }

        //Time in milliseconds that the request will wait for a response.
        public int RequestTimeout { get; set; }

        //The assumed attributes of the certificate subject in order to accept.
        public string CertificateSubject { get; set; }

        //The path of the registration endpoint
        public string ProductRegistrationEndpoint { get; set; }


        /// <summary>
        /// Proxy settings take effect only when this is true and ProxyServerAddress is not blank.
        /// </summary>
        public bool UseProxy { get; set; }

        public bool ProxyRequiresAuth { get; set; }

        public string ProxyUserName { get; set; }

        public string ProxyPassword { get; set; }

        public string ProxyServerAddress { get; set; }

        public int ProxyServerPort { get; set; }
    }
}
