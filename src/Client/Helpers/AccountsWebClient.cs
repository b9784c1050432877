/*
 * Wraps WebClient with settings from an IConfiguration. The constructor fixes the configuration,
 * an optional proxy and, for HTTPS base URLs, the request headers. GetWebRequest then applies the
 * timeout and the certificate check to each request, with AcceptCertification deciding which
 * server certificates pass. GetResponseObject turns a response string into a BaseResponse subtype
 * through Serializer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using Galsatix.AccountsApi.Client.Models;
using Galsatix.AccountsApi.Client.Models.Dto;

namespace Galsatix.AccountsApi.Client.Helpers
{
    /* This class extends the WebClient class with the proxy, header and timeout
     settings of the service configuration.  Also, this class validates SSL
     certificates by their subject.*/
    internal class AccountsWebClient : WebClient
    {
        /// <summary>
        /// Read again on every request by GetWebRequest and AcceptCertification, so later changes
        /// to this same object still take effect.
        /// </summary>
        private IConfiguration _configuration;

        internal AccountsWebClient(IConfiguration configuration = null, string accept = "application/json", 
            string contentType = "application/json", string authorizationHeader = null, string productCode = null, 
            string impersonationToken = null, IDictionary<string, string> customHeaders = null)
        {
            // With no configuration given, the production settings apply.
            if (configuration == null)
                _configuration = new ProductionConfiguration();
            else
                _configuration = configuration;

            // A proxy needs UseProxy and a non-blank address, and credentials need
            // ProxyRequiresAuth and a non-blank user name. Exceptions while building it are
            // discarded, and Proxy is set only if a WebProxy was created.
            if (_configuration.UseProxy && !string.IsNullOrWhiteSpace(_configuration.ProxyServerAddress))
            {
                WebProxy webProxy = null;
                try
                {   
                    webProxy = new WebProxy(_configuration.ProxyServerAddress, _configuration.ProxyServerPort);
                    webProxy.BypassProxyOnLocal = false;

                    if (_configuration.ProxyRequiresAuth && !string.IsNullOrWhiteSpace(_configuration.ProxyUserName))
                        webProxy.Credentials = new System.Net.NetworkCredential(_configuration.ProxyUserName, _configuration.ProxyPassword);
                }
                catch (Exception) { }
                if (webProxy != null)
                    Proxy = webProxy;
            }

            if (_configuration.ServiceBaseUrl.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                Headers[HttpRequestHeader.Accept] = accept;
                Headers[HttpRequestHeader.ContentType] = contentType;
                Headers[HttpRequestHeader.UserAgent] = "AccountsApi.Client";
                if (!string.IsNullOrWhiteSpace(authorizationHeader))
                    Headers[HttpRequestHeader.Authorization] = authorizationHeader;
                if (!string.IsNullOrWhiteSpace(productCode))
                    Headers["X-Galsatix-ProductCode"] = productCode;
                if (!string.IsNullOrWhiteSpace(impersonationToken))
                    Headers["X-Galsatix-ImpersonationToken"] = impersonationToken;
                // Applied last, so a custom entry named like an earlier header, such as Accept,
                // replaces it.
                if (customHeaders != null && customHeaders.Count > 0)
                    foreach (var customHeader in customHeaders)
                        Headers[customHeader.Key] = customHeader.Value;
            }
        }

        /// <summary>
        /// Called by WebClient for each request. Only an https address yields a request, which gets
        /// RequestTimeout in milliseconds and AcceptCertification as its certificate check; other
        /// schemes return null.
        /// </summary>
        protected override WebRequest GetWebRequest(Uri address)
        {
            WebRequest request = null;
            if (address.Scheme == Uri.UriSchemeHttps)
            {
                request = base.GetWebRequest(address);
                request.Timeout = _configuration.RequestTimeout;
                ((HttpWebRequest)request).ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(AcceptCertification);
            }
            return request;
        }

        /// <summary>
        /// Deserialize returns null for blank or unparsable text, so that case becomes a new T
        /// carrying an error Result rather than a null.
        /// </summary>
        internal T GetResponseObject<T>(string response) 
            where T : BaseResponse, new()
        {
            T responseObject = Serializer.Deserialize<T>(response);

            if (responseObject == null)
            {
                responseObject = new T();
                responseObject.Result = Models.Result.New(ResultCode.Error, "Error deserializing the response");
            }

            return responseObject;
        }

        /// <summary>
        /// Any SSL policy error rejects the certificate. If CertificateSubject is set, the subject
        /// must contain it; if not, it must contain one of the localhost, test or production
        /// subjects in Certificates. For example, a subject "CN=*.vendor.example, O=Example" passes
        /// under ProductionConfiguration's defaults, while a blank subject fails.
        /// </summary>
        protected bool AcceptCertification(object sender, X509Certificate certification, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            if (sslPolicyErrors != SslPolicyErrors.None)
                return false;

            var subject = certification.Subject;
            if (!string.IsNullOrWhiteSpace(subject))
            {
                if (!string.IsNullOrWhiteSpace(_configuration.CertificateSubject) && subject.Contains(_configuration.CertificateSubject))
                    return true;

                else if (string.IsNullOrWhiteSpace(_configuration.CertificateSubject) && 
                        (subject.Contains(Certificates.LocalhostSubject) 
                         || subject.Contains(Certificates.TestSubject) 
                         || subject.Contains(Certificates.ProductionSubject)))
                    return true;
            }

            return false;
        }
    }
}
