/*
 * Exposes the accounts service's HTTP endpoints as async methods that report outcomes through a
 * typed response whose Result carries a code and a message, instead of letting network or parsing
 * errors escape. Most public methods come in pairs. A convenience overload builds a request object
 * from the stored tokens or client id and forwards it to the request overload. The request
 * overload checks request.Valid, opens a fresh AccountsWebClient for that one call, sends or
 * fetches JSON at ServiceBaseUrl plus an endpoint path, and parses the reply. HTTP failures go
 * through HandleWebException, or HandleAuthorizationWebException for registration and
 * authorization, which report the status code negated, so 404 becomes -404.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using Galsatix.AccountsApi.Client.Helpers;
using Galsatix.AccountsApi.Client.Interfaces;
using Galsatix.AccountsApi.Client.Models;
using Galsatix.AccountsApi.Client.Models.Dto;
using IConfiguration = Galsatix.AccountsApi.Client.Helpers.IConfiguration;

namespace Galsatix.AccountsApi.Client
{
    /// <summary>
    /// Holds no connection between calls: each endpoint method builds and disposes its own
    /// AccountsWebClient inside a using block. The only state shared across calls is the fields
    /// below. They are read without locking at the moment each call starts, so changing a property
    /// while calls are in flight affects only calls that begin afterwards.
    /// </summary>
    public class AccountsApiClient : IAccountsApiClient
    {
        /// <summary>
        /// Code given to Result when a call fails with anything other than a WebException, paired
        /// with that exception's message. It is also used when an authorization reply lacks one of
        /// its two tokens.
        /// </summary>
        private const int unknownErrorCode = ResultCode.Error;
        /// <summary>
        /// Code returned whenever a request's Valid check fails. No web client is created and
        /// nothing is sent in that case, so the caller gets an immediate response carrying only
        /// this Result.
        /// </summary>
        private const int invalidRequest = ResultCode.InvalidParameter;

        /// <summary>
        /// Passed as the productCode argument to every AccountsWebClient in this class. It is also
        /// the fallback product code in the username/password RegisterProductAsync overload when
        /// the caller passes null.
        /// </summary>
        private string _productCode;
        /// <summary>
        /// Used to fill a blank ClientId on registration, authorization and refresh requests before
        /// validation, and copied into the requests built by their convenience overloads.
        /// </summary>
        private string _clientId;
        /// <summary>
        /// Bearer token copied into the request objects built by the convenience overloads. The
        /// request overloads ignore it and use whatever authorization header the caller's request
        /// supplies.
        /// </summary>
        private string _authToken;
        /// <summary>
        /// Supplies ServiceBaseUrl for every call and the registration and authorization endpoint
        /// paths. The constructors fall back to ProductionConfiguration when none is given.
        /// </summary>
        private IConfiguration _configuration;
        /// <summary>
        /// Passed to the web client by most endpoint methods. The clients built for user
        /// authentication, product sign-in, product registration, authorization and refresh are
        /// created without it.
        /// </summary>
        private string _impersonationToken;

        public AccountsApiClient(string clientId, string productCode)
        {
            // With this constructor the authorization and impersonation tokens stay null.
            // Convenience overloads that read _authToken therefore build requests with a null
            // token until AuthorizationToken is set.
            _clientId = clientId;
            _productCode = productCode;
            _configuration = new ProductionConfiguration();
        }

        public AccountsApiClient(string clientId, string productCode, string authorizationToken)
        {
            // Same as the two-argument constructor plus a stored bearer token. When exactly three
            // strings are passed, C# overload resolution prefers this constructor over the
            // optional-parameter one, because it needs no defaulted arguments.
            _clientId = clientId;
            _productCode = productCode;
            _authToken = authorizationToken;
            _configuration = new ProductionConfiguration();
        }

        /// <param name="productCode">Product code of the product package</param>
        /// <param name="authorizationToken">The OAuth2 authorization token obtained from an <see cref="IAuthorization"/> method</param>
        /// <param name="configuration">Custom configuration, set when operating in test, uat, and sandbox environments.</param>
        /// <param name="impersonationToken">The Api impersonation token obtained from an admin account, used for support purposes.</param>
        public AccountsApiClient(string clientId, string productCode = null, string authorizationToken = null,
            IConfiguration configuration = null, string impersonationToken = null)
        {
            _clientId = clientId;
            _productCode = productCode;
            _authToken = authorizationToken;
            _impersonationToken = impersonationToken;

            // A null configuration falls back to production settings, so omitting the argument and
            // passing null give the same base URL and endpoints.
            if (configuration != null)
                _configuration = configuration;
            else
                _configuration = new ProductionConfiguration();
        }

        /// <summary>
        /// Product code of the product package
        /// </summary>
        public string ProductCode
        {
            get { return _productCode; }
            set { _productCode = value; }
        }

        /// <summary>
        /// The OAuth2 authorization token obtained from an <see cref="IAuthorization"/> method
        /// </summary>
        public string AuthorizationToken
        {
            get { return _authToken; }
            // Changing the token after construction affects only later calls, since each
            // convenience overload reads the field when it builds its request.
            set { _authToken = value; }
        }

        public string ClientId
        {
            get { return _clientId; }
            set { _clientId = value; }
        }

        /// <summary>
        /// Custom configuration, set when operating in test, uat, and sandbox environments.
        /// </summary>
        public IConfiguration Configuration
        {
            get { return _configuration; }
            // Every endpoint method reads ServiceBaseUrl from this value when it builds its URL.
            // Replacing it redirects all later calls without recreating the client.
            set { _configuration = value; }
        }

        /// <summary>
        /// The Api impersonation token obtained from an admin account, used for support purposes.
        /// </summary>
        public string ImpersonationToken
        {
            get { return _impersonationToken; }
            set { _impersonationToken = value; }
        }

        /// <summary>
        /// Builds an error response of type T from a failed HTTP call. It reads the error body when
        /// the response stream can be read and sought, prefers a message found in that body, and
        /// otherwise uses the HTTP status description. The code is the status code negated: 401
        /// yields -401 and 500 yields -500. When the exception carries no HTTP response, for
        /// example on a connection failure, the exception text is used. The method is virtual, so a
        /// subclass can replace the mapping for the non-authorization endpoints that call it.
        /// </summary>
        protected virtual T HandleWebException<T>(WebException ex) where T : BaseResponse, new()
        {
            // Created up front so that every branch, including the catch at the end, fills in the
            // same object. Only its Result is ever set here; other fields of T keep their
            // defaults.
            var errorResponse = new T();

            string responseString = null;

            try
            {
                // The as-cast yields null both for a missing response and for a non-HTTP one. Both
                // cases go to the branch that uses the exception's own message.
                var httpResponse = ex.Response as HttpWebResponse;

                if (httpResponse != null)
                {
                    var data = httpResponse.GetResponseStream();

                    // A stream that cannot be read or sought is skipped entirely. responseString
                    // then stays null, and control goes to the status-description branch.
                    if (data != null && data.CanRead && data.CanSeek)
                    {
                        // Rewinds to the start so the whole body is read even if the stream
                        // position was moved earlier.
                        data.Seek(0, SeekOrigin.Begin);
                        using (var reader = new StreamReader(data))
                        {
                            responseString = reader.ReadToEnd();
                        }
                    }

                    if (!string.IsNullOrWhiteSpace(responseString))
                    {
                        // First tries to read the body as a full T and take its Result. Only when
                        // that parse yields null is the body read as a bare Result object.
                        var baseResponse = Serializer.Deserialize<T>(responseString);

                        Models.Result result = baseResponse != null
                            ? baseResponse.Result
                            : Serializer.Deserialize<Models.Result>(responseString);

                        // Example: status 404 with a body whose Result message is "Key not found"
                        // gives code -404 and that message. A body that parses but has no Result,
                        // or whose message is blank, falls to the else branch and gets -404 with
                        // the status description.
                        if (result != null && !string.IsNullOrWhiteSpace(result.Message))
                        {
                            errorResponse.Result = Models.Result.New((int)httpResponse.StatusCode * -1,
                                result.Message);
                        }
                        else
                        {
                            errorResponse.Result = Models.Result.New((int)httpResponse.StatusCode * -1,
                                httpResponse.StatusDescription);
                        }
                    }
                    else
                    {
                        errorResponse.Result = Models.Result.New((int)httpResponse.StatusCode * -1,
                            httpResponse.StatusDescription);
                    }
                }
                else
                {
                    errorResponse.Result = Models.Result.Negative(ex.Message);
                }
            }
            catch (Exception e)
            {
                // Any failure while reading or parsing the body becomes a Result built from that
                // failure's message, so the handler itself does not throw to the endpoint method.
                errorResponse.Result = Models.Result.Negative(e.Message);
            }

            return errorResponse;
        }

        #region Import

        /// <inheritdoc />
        public async Task<LicensesResponse> ImportLicensesAsync(LicensesRequest request)
        {
            // Pattern shared by every request overload in this class: a fresh response, then a
            // validity check that returns invalidRequest without contacting the server. A web
            // client is then created and disposed within the call. The call ends in one of three
            // outcomes: the parsed reply, a HandleWebException mapping, or unknownErrorCode with
            // the exception message.
            var response = new LicensesResponse();
            if (!request.Valid)
            {
                response.Result = Models.Result.New(invalidRequest);
                return response;
            }

            // JSON is passed for both content-type arguments. The authorization header comes from
            // the request, not from _authToken, so a request built by hand must carry its own
            // token.
            using (var client = new AccountsWebClient(_configuration, HttpContentTypes.JSON, HttpContentTypes.JSON,
                authorizationHeader: request.AuthorizationHeader, productCode: _productCode,
                impersonationToken: _impersonationToken))
            {
                try
                {
                    // This endpoint sends request.JSONString, where the other POST endpoints send
                    // request.RequestBody. The URL is plain concatenation of ServiceBaseUrl, the
                    // import endpoint constant and /Licenses.
                    var responseString =
                        await client.UploadStringTaskAsync($"{_configuration.ServiceBaseUrl}{ConfigurationConstants.ImportEndpoint}/Licenses",
                            HttpRequestMethod.POST, request.JSONString);
                    // The parsed object replaces the response created above, so its Result is
                    // whatever the server returned. This method adds no check of its own on it.
                    response = client.GetResponseObject<LicensesResponse>(responseString);
                }
                catch (WebException ex)
                {
                    response = HandleWebException<LicensesResponse>(ex);
                }
                catch (Exception e)
                {
                    // Reached for non-HTTP failures, such as an error while parsing the reply. The
                    // response here is still the one created at the start, with only Result set.
                    response.Result = Models.Result.New(unknownErrorCode, e.Message);
                }
            }

            return response;
        }
        #endregion

        #region Location

        /// <inheritdoc />
        public async Task<GetGeoLocationResponse> GetGeoLocationAsync(GetGeoLocationRequest request)
        {
            var response = new GetGeoLocationResponse();
            // Valid is checked before any header or URL is built, so an invalid request never
            // reaches AccountsWebClient.
            if (!request.Valid)
            {
                response.Result = Models.Result.New(invalidRequest);
                return response;
            }

            using (var client = new AccountsWebClient(_configuration, HttpContentTypes.JSON, HttpContentTypes.JSON,
                authorizationHeader: request.AuthorizationHeader, productCode: _productCode,
                impersonationToken: _impersonationToken))
            {
                try
                {
                    // No separator is inserted between ServiceBaseUrl and the location endpoint
                    // constant. Any slash between them must already be part of those configured
                    // values.
                    var responseString = await client.UploadStringTaskAsync(
                        $"{_configuration.ServiceBaseUrl}{ConfigurationConstants.LocationEndpoint}/GetGeoLocation", HttpRequestMethod.POST,
                        request.RequestBody);
                    response = client.GetResponseObject<GetGeoLocationResponse>(responseString);
                }
                catch (WebException ex)
                {
                    // A WebException produces a new response from the handler, whose Result holds
                    // the negated HTTP status. No other field of a partial reply is carried over.
                    response = HandleWebException<GetGeoLocationResponse>(ex);
                }
                catch (Exception e)
                {
                    response.Result = Models.Result.New(unknownErrorCode, e.Message);
                }
            }

            return response;
        }

        /// <inheritdoc />
        public async Task<LookupCountryResponse> LookupCountryAsync(LookupCountryRequest request)
        {
            var response = new LookupCountryResponse();
            if (!request.Valid)
            {
                response.Result = Models.Result.New(invalidRequest);
                return response;
            }

            using (var client = new AccountsWebClient(_configuration, HttpContentTypes.JSON, HttpContentTypes.JSON,
                authorizationHeader: request.AuthorizationHeader, productCode: _productCode,
                impersonationToken: _impersonationToken))
            {
                try
                {
                    // Shares the location endpoint with GetGeoLocationAsync; only the final path
                    // segment differs.
                    var responseString =
                        await client.UploadStringTaskAsync($"{_configuration.ServiceBaseUrl}{ConfigurationConstants.LocationEndpoint}/LookupCountry",
                            HttpRequestMethod.POST, request.RequestBody);
                    response = client.GetResponseObject<LookupCountryResponse>(responseString);
                }
                catch (WebException ex)
                {
                    response = HandleWebException<LookupCountryResponse>(ex);
                }
                catch (Exception e)
                {
                    response.Result = Models.Result.New(unknownErrorCode, e.Message);
                }
            }

            return response;
        }
        #endregion
        #region License

        /// <inheritdoc />
        public async Task<FreeLicenseUpgradeResponse> FreeLicenseUpgradeAsync(FreeLicenseUpgradeRequest request)
        {
            var response = new FreeLicenseUpgradeResponse();
            if (!request.Valid)
            {
                response.Result = Models.Result.New(invalidRequest);
                return response;
            }

            using (var client = new AccountsWebClient(_configuration, HttpContentTypes.JSON, HttpContentTypes.JSON,
                authorizationHeader: request.AuthorizationHeader, productCode: _productCode,
                impersonationToken: _impersonationToken))
            {
                try
                {
                    // POSTs the upgrade request body to the FreeLicenseUpgrade action of the
                    // license endpoint.
                    var responseString = await client.UploadStringTaskAsync(
                        $"{_configuration.ServiceBaseUrl}{ConfigurationConstants.LicenseEndpoint}/FreeLicenseUpgrade",
                        HttpRequestMethod.POST, request.RequestBody);
                    response = client.GetResponseObject<FreeLicenseUpgradeResponse>(responseString);

                }
                catch (WebException ex)
                {
                    response = HandleWebException<FreeLicenseUpgradeResponse>(ex);
                }
                catch (Exception e)
                {
                    response.Result = Models.Result.New(unknownErrorCode, e.Message);
                }
            }

            return response;
            }

            /// <inheritdoc />
            public async Task<FreeLicenseUpgradeResponse> FreeLicenseUpgradeAsync(string productKey)
        {
            // Takes the stored token at call time. Whether a null or empty token is acceptable is
            // decided by the request's Valid check, which short-circuits to invalidRequest when it
            // fails.
            var request = new FreeLicenseUpgradeRequest()
            {
                ProductKey = productKey,
                AuthorizationToken = _authToken
            };

            // Awaiting the request overload means the same validation, transport and error mapping
            // apply to both entry points.
            return await FreeLicenseUpgradeAsync(request);
        }

        /// <inheritdoc />
        public async Task<VerifyFreeLicenseUpgradeResponse> VerifyFreeLicenseUpgradeAsync(VerifyFreeLicenseUpgradeRequest request)
        {
            var response = new VerifyFreeLicenseUpgradeResponse();
            if (!request.Valid)
            {
                response.Result = Models.Result.New(invalidRequest);
                return response;
            }

            using (var client = new AccountsWebClient(_configuration, HttpContentTypes.JSON, HttpContentTypes.JSON,
                authorizationHeader: request.AuthorizationHeader, productCode: _productCode,
                impersonationToken: _impersonationToken))
            {
                try
                {
                    // Same license endpoint as the upgrade call, with the VerifyFreeLicenseUpgrade
                    // action.
                    var responseString = await client.UploadStringTaskAsync(
                        $"{_configuration.ServiceBaseUrl}{ConfigurationConstants.LicenseEndpoint}/VerifyFreeLicenseUpgrade",
                        HttpRequestMethod.POST, request.RequestBody);
                    response = client.GetResponseObject<VerifyFreeLicenseUpgradeResponse>(responseString);
                }
                catch (WebException ex)
                {
                    response = HandleWebException<VerifyFreeLicenseUpgradeResponse>(ex);
                }
                catch (Exception e)
                {
                    response.Result = Models.Result.New(unknownErrorCode, e.Message);
                }
            }

            return response;
            }

            /// <inheritdoc />
            public async Task<VerifyFreeLicenseUpgradeResponse> VerifyFreeLicenseUpgradeAsync(string productKey)
        {
            // Mirrors the upgrade convenience overload: only the product key and stored token are
            // set on the request.
            var request = new VerifyFreeLicenseUpgradeRequest()
            {
                AuthorizationToken = _authToken,
                ProductKey = productKey
            };

            return await VerifyFreeLicenseUpgradeAsync(request);
        }

        /// <inheritdoc />
        public async Task<SearchLicenseResponse> SearchLicenseAsync(SearchLicenseRequest request)
        {
            var response = new SearchLicenseResponse();
            if (!request.Valid)
            {
                response.Result = Models.Result.New(invalidRequest);
                return response;
            }

            using (var client = new AccountsWebClient(_configuration, HttpContentTypes.JSON, HttpContentTypes.JSON,
                authorizationHeader: request.AuthorizationHeader, productCode: _productCode,
                impersonationToken: _impersonationToken))
            {
                try
                {
                    // The search runs as a POST with a JSON body, so the search criteria travel in
                    // RequestBody rather than in the URL.
                    var responseString = await client.UploadStringTaskAsync(
                        $"{_configuration.ServiceBaseUrl}{ConfigurationConstants.LicenseEndpoint}/Search",
                        HttpRequestMethod.POST, request.RequestBody);
                    response = client.GetResponseObject<SearchLicenseResponse>(responseString);
                }
                catch (WebException ex)
                {
                    response = HandleWebException<SearchLicenseResponse>(ex);
                }
                catch (Exception e)
                {
                    response.Result = Models.Result.New(unknownErrorCode, e.Message);
                }
            }

            return response;
            }

            /// <inheritdoc />
            public async Task<SearchLicenseResponse> SearchLicenseAsync(string productKey)
        {
            // Searches by product key alone, using the stored token for authorization.
            var request = new SearchLicenseRequest()
            {
                AuthorizationToken = _authToken,
                ProductKey = productKey
            };

            return await SearchLicenseAsync(request);
        }

        /// <inheritdoc />
        public async Task<InsertProductKeyResponse> InsertProductKeyAsync(InsertProductKeyRequest request)
        {
            var response = new InsertProductKeyResponse();
            if (!request.Valid)
            {
                response.Result = Models.Result.New(invalidRequest);
                return response;
            }

            using (var client = new AccountsWebClient(_configuration, HttpContentTypes.JSON, HttpContentTypes.JSON,
                authorizationHeader: request.AuthorizationHeader, productCode: _productCode,
                impersonationToken: _impersonationToken))
            {
                try
                {
                    // POSTs to the InsertProductKey action of the license endpoint; the license id
                    // and key are both carried in the body.
                    var responseString = await client.UploadStringTaskAsync(
                        $"{_configuration.ServiceBaseUrl}{ConfigurationConstants.LicenseEndpoint}/InsertProductKey",
                        HttpRequestMethod.POST, request.RequestBody);
                    response = client.GetResponseObject<InsertProductKeyResponse>(responseString);
                }
                catch (WebException ex)
                {
                    response = HandleWebException<InsertProductKeyResponse>(ex);
                }
                catch (Exception e)
                {
                    response.Result = Models.Result.New(unknownErrorCode, e.Message);
                }
            }

            return response;
            }

            /// <inheritdoc />
        public async Task<InsertProductKeyResponse> InsertProductKeyAsync(int licenseId,  string productKey)
        {
            // The license id goes into the request object alongside the key and is not placed in
            // the URL path.
            var request = new InsertProductKeyRequest()
            {
                AuthorizationToken = _authToken,
                LicenseId = licenseId,
                ProductKey = productKey
            };

            return await InsertProductKeyAsync(request);
        }

        /// <inheritdoc />
        public async Task<SetLicensePropertiesResponse> SetLicensePropertiesAsync(SetLicensePropertiesRequest request)
        {
            var response = new SetLicensePropertiesResponse();
            if (!request.Valid)
            {
                response.Result = Models.Result.New(invalidRequest);
                return response;
            }

            using (var client = new AccountsWebClient(_configuration, HttpContentTypes.JSON, HttpContentTypes.JSON,
                authorizationHeader: request.AuthorizationHeader, productCode: _productCode,
                impersonationToken: _impersonationToken))
            {
                try
                {
                    // SetLicenseProperties follows the same POST-and-parse flow as the other
                    // license actions.
                    var responseString = await client.UploadStringTaskAsync(
                        $"{_configuration.ServiceBaseUrl}{ConfigurationConstants.LicenseEndpoint}/SetLicenseProperties",
                        HttpRequestMethod.POST, request.RequestBody);
                    response = client.GetResponseObject<SetLicensePropertiesResponse>(responseString);
                }
                catch (WebException ex)
                {
                    response = HandleWebException<SetLicensePropertiesResponse>(ex);
                }
                catch (Exception e)
                {
                    response.Result = Models.Result.New(unknownErrorCode, e.Message);
                }
            }

            return response;
        }
        #endregion

        #region PartnerAutomation

        /// <summary>
        /// Uses the PartnerAutomation constant joined with /Create and follows the same validate,
        /// send and map pattern as the other request overloads. The method name carries no Async
        /// suffix.
        /// </summary>
        public async Task<CreatePartnerApplicationResponse> CreatePartnerApplication(CreatePartnerApplicationRequest request)
        {
            var response = new CreatePartnerApplicationResponse();
            if (!request.Valid)
            {
                response.Result = Models.Result.New(invalidRequest);
                return response;
            }

            using (var client = new AccountsWebClient(_configuration, HttpContentTypes.JSON, HttpContentTypes.JSON,
                authorizationHeader: request.AuthorizationHeader, productCode: _productCode,
                impersonationToken: _impersonationToken))
            {
                try
                {
                    // No separator is added after ServiceBaseUrl here either, so the
                    // PartnerAutomation value must fit directly after it.
                    var responseString = await client.UploadStringTaskAsync(
                        $"{_configuration.ServiceBaseUrl}{ConfigurationConstants.PartnerAutomation}/Create",
                        HttpRequestMethod.POST, request.RequestBody);
                    response = client.GetResponseObject<CreatePartnerApplicationResponse>(responseString);
                }
                catch (WebException ex)
                {
                    response = HandleWebException<CreatePartnerApplicationResponse>(ex);
                }
                catch (Exception e)
                {
                    response.Result = Models.Result.New(unknownErrorCode, e.Message);
                }
            }

            return response;
        }

        /// <summary>
        /// The companion of CreatePartnerApplication; it differs only in its response type and the
        /// /Activate path segment.
        /// </summary>
        public async Task<ActivatePartnerApplicationResponse> ActivatePartnerApplication(ActivatePartnerApplicationRequest request)
        {
            var response = new ActivatePartnerApplicationResponse();
            if (!request.Valid)
            {
                response.Result = Models.Result.New(invalidRequest);
                return response;
            }

            using (var client = new AccountsWebClient(_configuration, HttpContentTypes.JSON, HttpContentTypes.JSON,
                authorizationHeader: request.AuthorizationHeader, productCode: _productCode,
                impersonationToken: _impersonationToken))
            {
                try
                {
                    var responseString = await client.UploadStringTaskAsync(
                        $"{_configuration.ServiceBaseUrl}{ConfigurationConstants.PartnerAutomation}/Activate",
                        HttpRequestMethod.POST, request.RequestBody);
                    response = client.GetResponseObject<ActivatePartnerApplicationResponse>(responseString);
                }
                catch (WebException ex)
                {
                    response = HandleWebException<ActivatePartnerApplicationResponse>(ex);
                }
                catch (Exception e)
                {
                    response.Result = Models.Result.New(unknownErrorCode, e.Message);
                }
            }

            return response;
            }
        #endregion

        #region Report
        /// <inheritdoc />
        public async Task<ExportAccountsAsyncResponse> ExportAccountsAsync(ExportAccountsAsyncRequest request)
        {
            // Posts to the ExportAccountsAsync action of the report endpoint. ExportStatus,
            // further down, queries a separate ExportStatus action in the same endpoint.
            var response = new ExportAccountsAsyncResponse();
            if (!request.Valid)
            {
                response.Result = Models.Result.New(invalidRequest);
                return response;
            }

            using (var client = new AccountsWebClient(_configuration, HttpContentTypes.JSON, HttpContentTypes.JSON,
                authorizationHeader: request.AuthorizationHeader, productCode: _productCode,
                impersonationToken: _impersonationToken))
            {
                try
                {
                    var responseString = await client.UploadStringTaskAsync(
                        $"{_configuration.ServiceBaseUrl}{ConfigurationConstants.ReportEndpoint}/ExportAccountsAsync",
                        HttpRequestMethod.POST, request.RequestBody);
                    response = client.GetResponseObject<ExportAccountsAsyncResponse>(responseString);
                }
                catch (WebException ex)
                {
                    response = HandleWebException<ExportAccountsAsyncResponse>(ex);
                }
                catch (Exception e)
                {
                    response.Result = Models.Result.New(unknownErrorCode, e.Message);
                }
            }

            return response;
            }

            /// <inheritdoc />
            public async Task<ExportLicensesAsyncResponse> ExportLicensesAsync(ExportLicensesAsyncRequest request)
        {
            // Same report endpoint as the accounts export, with the ExportLicensesAsync action.
            var response = new ExportLicensesAsyncResponse();
            if (!request.Valid)
            {
                response.Result = Models.Result.New(invalidRequest);
                return response;
            }

            using (var client = new AccountsWebClient(_configuration, HttpContentTypes.JSON, HttpContentTypes.JSON,
                authorizationHeader: request.AuthorizationHeader, productCode: _productCode,
                impersonationToken: _impersonationToken))
            {
                try
                {
                    var responseString = await client.UploadStringTaskAsync(
                        $"{_configuration.ServiceBaseUrl}{ConfigurationConstants.ReportEndpoint}/ExportLicensesAsync",
                        HttpRequestMethod.POST, request.RequestBody);
                    response = client.GetResponseObject<ExportLicensesAsyncResponse>(responseString);
                }
                catch (WebException ex)
                {
                    response = HandleWebException<ExportLicensesAsyncResponse>(ex);
                }
                catch (Exception e)
                {
                    response.Result = Models.Result.New(unknownErrorCode, e.Message);
                }
            }

            return response;
            }

            /// <inheritdoc />
            public async Task<ExportStatusResponse> ExportStatus(ExportStatusRequest request)
        {
            // Asynchronous like the rest despite the missing Async suffix; the caller awaits the
            // returned task in the same way.
            var response = new ExportStatusResponse();
            if (!request.Valid)
            {
                response.Result = Models.Result.New(invalidRequest);
                return response;
            }

            using (var client = new AccountsWebClient(_configuration, HttpContentTypes.JSON, HttpContentTypes.JSON,
                authorizationHeader: request.AuthorizationHeader, productCode: _productCode,
                impersonationToken: _impersonationToken))
            {
                try
                {
                    var responseString = await client.UploadStringTaskAsync(
                        $"{_configuration.ServiceBaseUrl}{ConfigurationConstants.ReportEndpoint}/ExportStatus",
                        HttpRequestMethod.POST, request.RequestBody);
                    response = client.GetResponseObject<ExportStatusResponse>(responseString);
                }
                catch (WebException ex)
                {
                    response = HandleWebException<ExportStatusResponse>(ex);
                }
                catch (Exception e)
                {
                    response.Result = Models.Result.New(unknownErrorCode, e.Message);
                }
            }

            return response;
        }
        #endregion
        #region Salesforce

        /// <inheritdoc />
        public async Task<QueueQuoteResponse> QueueQuoteAsync(QueueQuoteRequest request)
        {
            var response = new QueueQuoteResponse();
            if (!request.Valid)
            {
                response.Result = Models.Result.New(invalidRequest);
                return response;
            }

            using (var client = new AccountsWebClient(_configuration, HttpContentTypes.JSON, HttpContentTypes.JSON,
                authorizationHeader: request.AuthorizationHeader, productCode: _productCode,
                impersonationToken: _impersonationToken))
            {
                try
                {
                    // The body is posted to the QueueQuote action of the Salesforce endpoint
                    // constant.
                    var responseString = await client.UploadStringTaskAsync(
                        $"{_configuration.ServiceBaseUrl}{ConfigurationConstants.SalesforceEndpoint}/QueueQuote", HttpRequestMethod.POST,
                        request.RequestBody);
                    response = client.GetResponseObject<QueueQuoteResponse>(responseString);
                }
                catch (WebException ex)
                {
                    response = HandleWebException<QueueQuoteResponse>(ex);
                }
                catch (Exception e)
                {
                    response.Result = Models.Result.New(unknownErrorCode, e.Message);
                }
            }

            return response;
        }
        #endregion
        #region Usage

        /// <inheritdoc />
        public async Task<PostSingleUsageResponse> PostSingleUsageAsync(PostSingleUsageRequest request)
        {
            var response = new PostSingleUsageResponse();
            if (!request.Valid)
            {
                response.Result = Models.Result.New(invalidRequest);
                return response;
            }

            using (var client = new AccountsWebClient(_configuration, HttpContentTypes.JSON, HttpContentTypes.JSON,
                authorizationHeader: request.AuthorizationHeader, productCode: _productCode,
                impersonationToken: _impersonationToken))
            {
                try
                {
                    // Single and Batch usage posts share the usage endpoint and differ only in the
                    // final segment and in how many items the body holds.
                    var responseString = await client.UploadStringTaskAsync(
                        $"{_configuration.ServiceBaseUrl}{ConfigurationConstants.UsageEndpoint}/Single", HttpRequestMethod.POST,
                        request.RequestBody);
                    response = client.GetResponseObject<PostSingleUsageResponse>(responseString);
                }
                catch (WebException ex)
                {
                    response = HandleWebException<PostSingleUsageResponse>(ex);
                }
                catch (Exception e)
                {
                    response.Result = Models.Result.New(unknownErrorCode, e.Message);
                }
            }

            return response;
        }

        /// <inheritdoc />
        public async Task<PostSingleUsageResponse> PostSingleUsageAsync(Usage usage)
        {
            // Wraps one Usage item with the stored token. Any check of the item's contents happens
            // in the request's Valid check, not here.
            var request = new PostSingleUsageRequest()
            {
                AuthorizationToken = _authToken,
                Usage = usage
            };

            return await PostSingleUsageAsync(request);
        }

        /// <inheritdoc />
        public async Task<PostBatchUsageResponse> PostBatchUsageAsync(PostBatchUsageRequest request)
        {
            var response = new PostBatchUsageResponse();
            if (!request.Valid)
            {
                response.Result = Models.Result.New(invalidRequest);
                return response;
            }

            using (var client = new AccountsWebClient(_configuration, HttpContentTypes.JSON, HttpContentTypes.JSON,
                authorizationHeader: request.AuthorizationHeader, productCode: _productCode,
                impersonationToken: _impersonationToken))
            {
                try
                {
                    // Posts the batch body to the Batch action; the list itself is serialized by
                    // the request's RequestBody.
                    var responseString = await client.UploadStringTaskAsync(
                        $"{_configuration.ServiceBaseUrl}{ConfigurationConstants.UsageEndpoint}/Batch",
                        HttpRequestMethod.POST, request.RequestBody);
                    response = client.GetResponseObject<PostBatchUsageResponse>(responseString);
                }
                catch (WebException ex)
                {
                    response = HandleWebException<PostBatchUsageResponse>(ex);
                }
                catch (Exception e)
                {
                    response.Result = Models.Result.New(unknownErrorCode, e.Message);
                }
            }

            return response;
        }

        /// <inheritdoc />
        public async Task<PostBatchUsageResponse> PostBatchUsageAsync(List<Usage> usageList)
        {
            // The list is placed on the request as given, not copied. Changes the caller makes to
            // it before the body is produced could show up in what is sent.
            var request = new PostBatchUsageRequest()
            {
                AuthorizationToken = _authToken,
                UsageList = usageList
            };

            return await PostBatchUsageAsync(request);
        }

        /// <inheritdoc />
        public async Task<UploadUsageResponse> UploadUsageAsync(UploadUsageRequest request)
        {
            var response = new UploadUsageResponse();
            if (!request.Valid)
            {
                response.Result = Models.Result.New(invalidRequest);
                return response;
            }

            using (var client = new AccountsWebClient(_configuration, HttpContentTypes.JSON, HttpContentTypes.JSON,
                authorizationHeader: request.AuthorizationHeader, productCode: _productCode,
                impersonationToken: _impersonationToken))
            {
                try
                {
                    // Upload is a third usage action alongside Single and Batch, taking the same
                    // kind of list.
                    var responseString = await client.UploadStringTaskAsync(
                        $"{_configuration.ServiceBaseUrl}{ConfigurationConstants.UsageEndpoint}/Upload", HttpRequestMethod.POST,
                        request.RequestBody);
                    response = client.GetResponseObject<UploadUsageResponse>(responseString);
                }
                catch (WebException ex)
                {
                    response = HandleWebException<UploadUsageResponse>(ex);
                }
                catch (Exception e)
                {
                    response.Result = Models.Result.New(unknownErrorCode, e.Message);
                }
            }

            return response;
        }

        /// <inheritdoc />
        public async Task<UploadUsageResponse> UploadUsageAsync(List<Usage> usageList)
        {
            // Same shape as the batch overload but routed to the Upload action.
            var request = new UploadUsageRequest()
            {
                AuthorizationToken = _authToken,
                UsageList = usageList
            };

            return await UploadUsageAsync(request);
        }

        /// <inheritdoc />
        public async Task<PostSingleEventResponse> PostSingleEventAsync(PostSingleEventRequest request)
        {
            var response = new PostSingleEventResponse();
            if (!request.Valid)
            {
                response.Result = Models.Result.New(invalidRequest);
                return response;
            }

            using (var client = new AccountsWebClient(_configuration, HttpContentTypes.JSON, HttpContentTypes.JSON,
                authorizationHeader: request.AuthorizationHeader, productCode: _productCode,
                impersonationToken: _impersonationToken))
            {
                try
                {
                    // Event posts mirror the usage posts, using the event endpoint constant with
                    // the same Single, Batch and Upload actions.
                    var responseString = await client.UploadStringTaskAsync(
                        $"{_configuration.ServiceBaseUrl}{ConfigurationConstants.EventEndpoint}/Single", HttpRequestMethod.POST,
                        request.RequestBody);
                    response = client.GetResponseObject<PostSingleEventResponse>(responseString);
                }
                catch (WebException ex)
                {
                    response = HandleWebException<PostSingleEventResponse>(ex);
                }
                catch (Exception e)
                {
                    response.Result = Models.Result.New(unknownErrorCode, e.Message);
                }
            }

            return response;
            }

            /// <inheritdoc />
            public async Task<PostSingleEventResponse> PostSingleEventAsync(Event e)
        {
            // Wraps one Event with the stored token and forwards it to the request overload.
            var request = new PostSingleEventRequest()
            {
                AuthorizationToken = _authToken,
                Event = e
            };

            return await PostSingleEventAsync(request);
        }

        /// <inheritdoc />
        public async Task<PostBatchEventResponse> PostBatchEventAsync(PostBatchEventRequest request)
        {
            var response = new PostBatchEventResponse();
            if (!request.Valid)
            {
                response.Result = Models.Result.New(invalidRequest);
                return response;
            }

            using (var client = new AccountsWebClient(_configuration, HttpContentTypes.JSON, HttpContentTypes.JSON,
                authorizationHeader: request.AuthorizationHeader, productCode: _productCode,
                impersonationToken: _impersonationToken))
            {
                try
                {
                    // Posts a list of events to the Batch action of the event endpoint.
                    var responseString = await client.UploadStringTaskAsync(
                        $"{_configuration.ServiceBaseUrl}{ConfigurationConstants.EventEndpoint}/Batch",
                        HttpRequestMethod.POST, request.RequestBody);
                    response = client.GetResponseObject<PostBatchEventResponse>(responseString);
                }
                catch (WebException ex)
                {
                    response = HandleWebException<PostBatchEventResponse>(ex);
                }
                catch (Exception e)
                {
                    response.Result = Models.Result.New(unknownErrorCode, e.Message);
                }
            }

            return response;
            }

            /// <inheritdoc />
            public async Task<PostBatchEventResponse> PostBatchEventAsync(List<Event> eventList)
        {
            // The list is assigned directly to EventList, as in the usage batch overload.
            var request = new PostBatchEventRequest()
            {
                AuthorizationToken = _authToken,
                EventList = eventList
            };

            return await PostBatchEventAsync(request);
        }

        /// <inheritdoc />
        public async Task<UploadEventsResponse> UploadEventsAsync(UploadEventsRequest request)
        {
            var response = new UploadEventsResponse();
            if (!request.Valid)
            {
                response.Result = Models.Result.New(invalidRequest);
                return response;
            }

            using (var client = new AccountsWebClient(_configuration, HttpContentTypes.JSON, HttpContentTypes.JSON,
                authorizationHeader: request.AuthorizationHeader, productCode: _productCode,
                impersonationToken: _impersonationToken))
            {
                try
                {
                    // Upload action of the event endpoint; its flow matches UploadUsageAsync.
                    var responseString = await client.UploadStringTaskAsync(
                        $"{_configuration.ServiceBaseUrl}{ConfigurationConstants.EventEndpoint}/Upload", HttpRequestMethod.POST,
                        request.RequestBody);
                    response = client.GetResponseObject<UploadEventsResponse>(responseString);
                }
                catch (WebException ex)
                {
                    response = HandleWebException<UploadEventsResponse>(ex);
                }
                catch (Exception e)
                {
                    response.Result = Models.Result.New(unknownErrorCode, e.Message);
                }
            }

            return response;
        }

        /// <inheritdoc />
        public async Task<UploadEventsResponse> UploadEventsAsync(List<Event> eventList)
        {
            // Builds an upload request from the stored token and the given events.
            var request = new UploadEventsRequest()
            {
                AuthorizationToken = _authToken,
                EventList = eventList
            };

            return await UploadEventsAsync(request);
        }
        #endregion
        #region Registration

        /// <inheritdoc />
        public async Task<RegisterProductResponse> RegisterProductAsync(RegisterProductRequest request)
        {
            var response = new RegisterProductResponse();
            // Fills a blank client id from the instance before validation, so a request built
            // without one can still pass Valid. The change is made on the caller's own request
            // object.
            if (string.IsNullOrWhiteSpace(request.ClientId))
                request.ClientId = _clientId;

            if (!request.Valid)
            {
                response.Result = Models.Result.New(invalidRequest);
                return response;
            }

            // There are two authorization modes. A non-blank XProductKeyAuthorizationHeader
            // suppresses the request's normal authorization header and adds a custom
            // X-ProductKey-Authorization header carrying request.ProductKey. Otherwise the normal
            // header is used and customHeaders is null.
            var authorizationHeader = string.IsNullOrWhiteSpace(request.XProductKeyAuthorizationHeader)
                ? request.AuthorizationHeader
                : null;

            var customHeaders = string.IsNullOrWhiteSpace(request.XProductKeyAuthorizationHeader) ? null : new Dictionary<string, string>() {
                {"X-ProductKey-Authorization", request.ProductKey }
            };

            // This client is built without the impersonation token, unlike most non-authorization
            // calls.
            using (var client = new AccountsWebClient(_configuration, HttpContentTypes.JSON, HttpContentTypes.JSON,
                authorizationHeader: authorizationHeader,
                productCode: _productCode,
                customHeaders: customHeaders))
            {
                try
                {
                    // The path comes from the configuration object rather than from
                    // ConfigurationConstants, so the registration path follows whichever
                    // IConfiguration is in use.
                    var responseString = await client.UploadStringTaskAsync(
                        _configuration.ServiceBaseUrl + _configuration.ProductRegistrationEndpoint,
                        HttpRequestMethod.POST, request.RequestBody);
                    response = client.GetResponseObject<RegisterProductResponse>(responseString);
                }
                catch (WebException ex)
                {
                    // Uses the authorization-specific handler, which first looks for an
                    // AuthorizationError body before falling back to the general mapping.
                    response = HandleAuthorizationWebException<RegisterProductResponse>(ex);
                }
                catch (Exception ex)
                {
                    response.Result = Models.Result.New(unknownErrorCode, ex.Message);
                }
            }

            return response;
            }

            /// <inheritdoc />
            public async Task<RegisterProductResponse> RegisterProductAsync(string username, string password, string productCode = null)
            {
                // A null or omitted productCode uses the stored code in the request body, but the
                // web client is given _productCode either way. Example: stored code A and argument
                // B send B in the body while the client receives A.
                var request = new RegisterProductRequest()
                {
                    ProductCode = productCode ?? _productCode,
                    ClientId = _clientId,
                    Password = password,
                    Username = username
                };

                return await RegisterProductAsync(request);
            }

            /// <inheritdoc />
            public async Task<RegisterProductResponse> RegisterProductWithProductKeyAsync(string productKey, string productCode)
            {
                // productCode is used as given, with no fallback to the stored one. Only the
                // product key is set alongside the client id; no username or password is supplied.
                var request = new RegisterProductRequest()
                {
                    ProductCode = productCode,
                    ClientId = _clientId,
                    ProductKey = productKey
                };

                return await RegisterProductAsync(request);
            }

            /// <inheritdoc />
            public async Task<AuthorizationResponse> RegisterProductAndAuthorizeAsync(string username, string password, string productCode = null)
            {
                // Chains registration and authorization. The registration Result is copied first,
                // so a failed registration is returned with its own code and message. Only on
                // success is authResponse replaced wholesale by the AuthorizeAsync result, which
                // discards the registration Result.
                var authResponse = new AuthorizationResponse();
                var registrationResponse = await RegisterProductAsync(username, password, productCode);
                authResponse.Result = registrationResponse.Result;

                // productCode affects only the registration step; AuthorizeAsync relies on the
                // instance's product code. The same username and password are reused for the
                // second call.
                if (authResponse.Result.IsSuccess)
                    authResponse = await AuthorizeAsync(username, password);

                return authResponse;
        }
        #endregion

        #region Authorization

        /// <inheritdoc />
        public async Task<AuthorizationResponse> AuthorizeAsync(AuthorizationRequest request)
        {
            var response = new AuthorizationResponse();
            // Fills a blank client id from the instance, as RegisterProductAsync does, and mutates
            // the caller's request object to do it.
            if (string.IsNullOrWhiteSpace(request.ClientId))
                request.ClientId = _clientId;

            if (!request.Valid)
            {
                response.Result = Models.Result.New(invalidRequest);
                return response;
            }

            // No authorization header or impersonation token is passed, since this call obtains
            // tokens rather than presenting one. The second content-type argument is FormEncoded,
            // where the other endpoints pass JSON.
            using (var client = new AccountsWebClient(_configuration, HttpContentTypes.JSON, HttpContentTypes.FormEncoded, productCode: _productCode))
            {
                try
                {
                    var responseString = await client.UploadStringTaskAsync(_configuration.ServiceBaseUrl + _configuration.AuthorizationEndpoint, HttpRequestMethod.POST, request.RequestBody);
                    // The reply is checked for both tokens rather than taken as a success on parse
                    // alone; see HandleAuthorizationResponse.
                    response = HandleAuthorizationResponse<AuthorizationResponse>(client, responseString);
                }
                catch (WebException ex)
                {
                    // The authorization-specific mapper is used here so an OAuth-style error field
                    // in the body is preferred over the generic Result shape.
                    response = HandleAuthorizationWebException<AuthorizationResponse>(ex);
                }
                catch (Exception ex)
                {
                    response.Result = Models.Result.New(unknownErrorCode, ex.Message);
                }
            }

            return response;
            }

            /// <inheritdoc />
            public async Task<AuthorizationResponse> AuthorizeAsync(string username, string password)
        {
            // The client id always comes from the instance in this overload; the stored bearer
            // token is not involved.
            var request = new AuthorizationRequest()
            {
                ClientId = _clientId,
                Password = password,
                Username = username
            };

            return await AuthorizeAsync(request);
        }

        /// <inheritdoc />
        public async Task<RefreshAuthorizationResponse> RefreshAuthorizationAsync(RefreshAuthorizationRequest request)
        {
            var response = new RefreshAuthorizationResponse();
            if (string.IsNullOrWhiteSpace(request.ClientId))
                request.ClientId = _clientId;

            if (!request.Valid)
            {
                response.Result = Models.Result.New(invalidRequest);
                return response;
            }

            using (var client = new AccountsWebClient(_configuration, HttpContentTypes.JSON, HttpContentTypes.FormEncoded, productCode: _productCode))
            {
                try
                {
                    // Posts to the same AuthorizationEndpoint as AuthorizeAsync. Only the request
                    // body distinguishes a refresh from a password sign-in.
                    var responseString = await client.UploadStringTaskAsync(_configuration.ServiceBaseUrl + _configuration.AuthorizationEndpoint, HttpRequestMethod.POST, request.RequestBody);
                    response = HandleAuthorizationResponse<RefreshAuthorizationResponse>(client, responseString);
                }
                catch (WebException ex)
                {
                    response = HandleAuthorizationWebException<RefreshAuthorizationResponse>(ex);
                }
                catch (Exception ex)
                {
                    response.Result = Models.Result.New(unknownErrorCode, ex.Message);
                }
            }

            return response;
            }

            /// <inheritdoc />
            public async Task<RefreshAuthorizationResponse> RefreshAuthorizationAsync(string refreshToken)
        {
            // Builds a refresh request from the stored client id and the given refresh token.
            var request = new RefreshAuthorizationRequest()
            {
                ClientId = _clientId,
                RefreshToken = refreshToken
            };

            return await RefreshAuthorizationAsync(request);
        }

        /// <summary>
        /// A reply counts as success only when both the authorization token and the refresh token
        /// are non-blank; Result is then set positive regardless of anything else in the body.
        /// Otherwise the same text is reparsed as an AuthorizationError, and its Error text is
        /// returned with unknownErrorCode. Example: a reply carrying an access token but no refresh
        /// token is reported as an error.
        /// </summary>
        private T HandleAuthorizationResponse<T>(AccountsWebClient client, string responseString) where T : AuthorizationResponse, new()
        {
            var response = client.GetResponseObject<T>(responseString);
            // A null parse result is replaced by a new T, so the token check below has an object
            // to inspect and the error branch can still run.
            if (response == null)
                response = new T();

            if (string.IsNullOrWhiteSpace(response.AuthorizationToken) || string.IsNullOrWhiteSpace(response.RefreshToken))
            {
                // Parses the same response text a second time, this time as the error shape.
                var errorResult = Serializer.Deserialize<AuthorizationError>(responseString);

                if (errorResult != null)
                    response.Result = Models.Result.New(unknownErrorCode, errorResult.Error);
                else
                    response.Result = Models.Result.New(unknownErrorCode, "Error deserializing the response");
            }
            else
                response.Result = Models.Result.Positive();

            return response;
        }

        /// <summary>
        /// Tries the authorization error shape first: a body that parses as AuthorizationError
        /// gives the negated status code with its Error text, so status 400 with an error field
        /// becomes -400. An empty body, or one that does not parse as that shape, falls back to
        /// HandleWebException with the same exception, whose rules then decide the Result.
        /// </summary>
        private T HandleAuthorizationWebException<T>(WebException ex) where T : BaseResponse, new()
        {
            var errorResponse = new T();

            string responseString = null;

            try
            {
                var httpResponse = ex.Response as HttpWebResponse;

                if (httpResponse != null)
                {
                    var data = httpResponse.GetResponseStream();

                    // Reads the body the same way as HandleWebException: only a readable, seekable
                    // stream is read, after rewinding it to the start.
                    if (data != null && data.CanRead && data.CanSeek)
                    {
                        data.Seek(0, SeekOrigin.Begin);
                        using (var reader = new StreamReader(data))
                        {
                            responseString = reader.ReadToEnd();
                        }
                    }

                    if (!string.IsNullOrWhiteSpace(responseString))
                    {
                        var errorResult = Serializer.Deserialize<AuthorizationError>(responseString);

                        if (errorResult != null)
                        {
                            errorResponse.Result = Models.Result.New((int)httpResponse.StatusCode * -1, errorResult.Error);
                        }
                        else
                            errorResponse = HandleWebException<T>(ex);
                    }
                    else
                        errorResponse = HandleWebException<T>(ex);
                }
                else
                {
                    // No HTTP response means a transport-level failure, so only the exception text
                    // is available.
                    errorResponse.Result = Models.Result.Negative(ex.Message);
                }
            }
            catch (Exception e)
            {
                // Any failure while reading or parsing the body becomes a Result built from that
                // failure's message instead of propagating to the caller.
                errorResponse.Result = Models.Result.Negative(e.Message);
            }

            return errorResponse;
        }

        #endregion

        #region Purchase

        /// <inheritdoc />
        public async Task<GetPurchaseUrlResponse> GetPurchaseUrlAsync(GetPurchaseUrlRequest request)
        {
            var response = new GetPurchaseUrlResponse();
            if (!request.Valid)
            {
                response.Result = Models.Result.New(invalidRequest);
                return response;
            }

            using (var client = new AccountsWebClient(_configuration, HttpContentTypes.JSON, HttpContentTypes.JSON,
                authorizationHeader: request.AuthorizationHeader, productCode: _productCode,
                impersonationToken: _impersonationToken))
            {
                try
                {
                    // A GET with no body: the request object contributes only its authorization
                    // header and the Valid check.
                    var responseString = await client.DownloadStringTaskAsync(string.Format("{0}{1}/GetUrl", _configuration.ServiceBaseUrl, ConfigurationConstants.PurchaseEndpoint));
                    response = client.GetResponseObject<GetPurchaseUrlResponse>(responseString);
                }
                catch (WebException ex)
                {
                    response = HandleWebException<GetPurchaseUrlResponse>(ex);
                }
                catch (Exception e)
                {
                    response.Result = Models.Result.New(unknownErrorCode, e.Message);
                }
            }

            return response;
            }

            /// <inheritdoc />
            public async Task<GetPurchaseUrlResponse> GetPurchaseUrlAsync(string authorizationToken)
        {
            // Uses the token passed in, rather than the stored one. The parameterless overload
            // below uses _authToken.
            var request = new GetPurchaseUrlRequest()
            {
                AuthorizationToken = authorizationToken
            };

            return await GetPurchaseUrlAsync(request);
        }

        /// <inheritdoc />
        public async Task<GetPurchaseUrlResponse> GetPurchaseUrlAsync()
        {
            // Reads the stored token at call time, so setting AuthorizationToken beforehand
            // changes which account's URL is requested.
            var request = new GetPurchaseUrlRequest()
            {
                AuthorizationToken = _authToken
            };

            return await GetPurchaseUrlAsync(request);
        }
        #endregion


        #region Contact

        /// <inheritdoc />
        public async Task<AuthenticateUserResponse> AuthenticateUserAsync(AuthenticateUserRequest request)
        {
            var response = new AuthenticateUserResponse();
            if (!request.Valid)
            {
                response.Result = Models.Result.New(invalidRequest);
                return response;
            }

            // Built without the impersonation token.
            using (var client = new AccountsWebClient(_configuration, HttpContentTypes.JSON, HttpContentTypes.JSON,
                authorizationHeader: request.AuthorizationHeader, productCode: _productCode))
            {
                try
                {
                    // Uses the two-argument upload overload, which leaves the HTTP method to that
                    // overload of AccountsWebClient.
                    var responseString = await client.UploadStringTaskAsync($"{_configuration.ServiceBaseUrl}{ConfigurationConstants.ContactEndpoint}/AuthenticateUser",
                        request.RequestBody);
                    response = client.GetResponseObject<AuthenticateUserResponse>(responseString);
                }
                catch (WebException ex)
                {
                    response = HandleWebException<AuthenticateUserResponse>(ex);
                }
                catch (Exception e)
                {
                    response.Result = Models.Result.New(unknownErrorCode, e.Message);
                }
            }

            return response;
            }

            /// <inheritdoc />
            public async Task<AuthenticateUserResponse> AuthenticateUserAsync(string username, string password)
        {
            // The username and password travel in the request body, and the stored token is sent
            // as the authorization header.
            var request = new AuthenticateUserRequest()
            {
                Username = username,
                Password = password,
                AuthorizationToken = _authToken
            };

            return await AuthenticateUserAsync(request);
        }

        /// <inheritdoc />
        public async Task<SignInProductResponse> SignInProductAsync(SignInProductRequest request)
        {
            var response = new SignInProductResponse();
            if (!request.Valid)
            {
                response.Result = Models.Result.New(invalidRequest);
                return response;
            }

            // Like AuthenticateUserAsync, this client gets no impersonation token, and the upload
            // below leaves the method to the two-argument overload.
            using (var client = new AccountsWebClient(_configuration, HttpContentTypes.JSON, HttpContentTypes.JSON,
                authorizationHeader: request.AuthorizationHeader, productCode: _productCode))
            {
                try
                {
                    var responseString = await client.UploadStringTaskAsync($"{_configuration.ServiceBaseUrl}{ConfigurationConstants.ContactEndpoint}/SignInProduct",
                        request.RequestBody);
                    response = client.GetResponseObject<SignInProductResponse>(responseString);
                }
                catch (WebException ex)
                {
                    response = HandleWebException<SignInProductResponse>(ex);
                }
                catch (Exception e)
                {
                    response.Result = Models.Result.New(unknownErrorCode, e.Message);
                }
            }

            return response;
            }

            /// <inheritdoc />
            public async Task<SignInProductResponse> SignInProductAsync(string username, string password)
        {
            var request = new SignInProductRequest()
            {
                Username = username,
                Password = password,
                AuthorizationToken = _authToken
            };

            return await SignInProductAsync(request);
        }

        /// <inheritdoc />
        public async Task<SearchContactResponse> SearchContactAsync(SearchContactRequest request)
        {
            var response = new SearchContactResponse();
            if (!request.Valid)
            {
                response.Result = Models.Result.New(invalidRequest);
                return response;
            }

            using (var client = new AccountsWebClient(_configuration, HttpContentTypes.JSON, HttpContentTypes.JSON,
                authorizationHeader: request.AuthorizationHeader, productCode: _productCode,
                impersonationToken: _impersonationToken))
            {
                try
                {
                    // Unlike the two calls above, the search passes the impersonation token, while
                    // still using the two-argument upload overload.
                    var responseString = await client.UploadStringTaskAsync($"{_configuration.ServiceBaseUrl}{ConfigurationConstants.ContactEndpoint}/Search", request.RequestBody);
                    response = client.GetResponseObject<SearchContactResponse>(responseString);
                }
                catch (WebException ex)
                {
                    response = HandleWebException<SearchContactResponse>(ex);
                }
                catch (Exception e)
                {
                    response.Result = Models.Result.New(unknownErrorCode, e.Message);
                }
            }

            return response;
            }

            /// <inheritdoc />
            public async Task<SearchContactResponse> SearchContactAsync(string emailAddress)
        {
            // Searches by email address; the customer id field is left at its default.
            var request = new SearchContactRequest()
            {
                Email = emailAddress,
                AuthorizationToken = _authToken
            };

            return await SearchContactAsync(request);
        }

        /// <inheritdoc />
        public async Task<SearchContactResponse> SearchContactAsync(long keysOnlineCustomerId)
        {
            // Searches by customer id instead; the email field is left unset.
            var request = new SearchContactRequest()
            {
                KeysOnlineCustomerId = keysOnlineCustomerId,
                AuthorizationToken = _authToken
            };

            return await SearchContactAsync(request);
        }

        /// <inheritdoc />
        public async Task<SendPasswordResetCodeResponse> SendPasswordResetCodeAsync(SendPasswordResetCodeRequest request)
        {
            var response = new SendPasswordResetCodeResponse();
            if (!request.Valid)
            {
                response.Result = Models.Result.New(invalidRequest);
                return response;
            }

            using (var client = new AccountsWebClient(_configuration, HttpContentTypes.JSON, HttpContentTypes.JSON,
                authorizationHeader: request.AuthorizationHeader, productCode: _productCode,
                impersonationToken: _impersonationToken))
            {
                try
                {
                    // The path is built with string.Format. It yields the same concatenation as
                    // the interpolated URLs elsewhere, with the ResetPassword action appended.
                    var responseString = await client.UploadStringTaskAsync(string.Format("{0}{1}/ResetPassword", _configuration.ServiceBaseUrl, ConfigurationConstants.ContactEndpoint),
                        request.RequestBody);
                    response = client.GetResponseObject<SendPasswordResetCodeResponse>(responseString);
                }
                catch (WebException ex)
                {
                    response = HandleWebException<SendPasswordResetCodeResponse>(ex);
                }
                catch (Exception e)
                {
                    response.Result = Models.Result.New(unknownErrorCode, e.Message);
                }
            }

            return response;
            }

            /// <inheritdoc />
            public async Task<SendPasswordResetCodeResponse> SendPasswordResetCodeAsync(string emailAddress)
        {
            // Sends only the email address and the stored token; the server decides what to do
            // with the address.
            var request = new SendPasswordResetCodeRequest()
            {
                EmailAddress = emailAddress,
                AuthorizationToken = _authToken
            };

            return await SendPasswordResetCodeAsync(request);
        }

        /// <inheritdoc />
        public async Task<GetAutoSignInUrlResponse> GetAutoSignInUrlAsync(GetAutoSignInUrlRequest request)
        {
            var response = new GetAutoSignInUrlResponse();
            if (!request.Valid)
            {
                response.Result = Models.Result.New(invalidRequest);
                return response;
            }

            using (var client = new AccountsWebClient(_configuration, HttpContentTypes.JSON, HttpContentTypes.JSON,
                authorizationHeader: request.AuthorizationHeader, productCode: _productCode,
                impersonationToken: _impersonationToken))
            {
                try
                {
                    // Posts to the GetAutoSignInUrl action of the contact endpoint and parses the
                    // reply into the URL response.
                    var responseString = await client.UploadStringTaskAsync(string.Format("{0}{1}/GetAutoSignInUrl", _configuration.ServiceBaseUrl, ConfigurationConstants.ContactEndpoint),
                        request.RequestBody);
                    response = client.GetResponseObject<GetAutoSignInUrlResponse>(responseString);
                }
                catch (WebException ex)
                {
                    response = HandleWebException<GetAutoSignInUrlResponse>(ex);
                }
                catch (Exception e)
                {
                    response.Result = Models.Result.New(unknownErrorCode, e.Message);
                }
            }

            return response;
            }

            /// <inheritdoc />
            public async Task<GetAutoSignInUrlResponse> GetAutoSignInUrlAsync(string redirectionUrlCode)
        {
            // The redirectionUrlCode argument is stored in the request's RedirectUrlCode property.
            var request = new GetAutoSignInUrlRequest()
            {
                RedirectUrlCode = redirectionUrlCode,
                AuthorizationToken = _authToken
            };

            return await GetAutoSignInUrlAsync(request);
        }

        /// <inheritdoc />
        public async Task<GetCurrentContactResponse> GetCurrentContactAsync(GetCurrentContactRequest request)
        {
            var response = new GetCurrentContactResponse();
            if (!request.Valid)
            {
                response.Result = Models.Result.New(invalidRequest);
                return response;
            }

            using (var client = new AccountsWebClient(_configuration, HttpContentTypes.JSON, HttpContentTypes.JSON,
                authorizationHeader: request.AuthorizationHeader, productCode: _productCode,
                impersonationToken: _impersonationToken))
            {
                try
                {
                    // A GET to CurrentContact: which contact is returned depends only on the
                    // authorization header sent.
                    var responseString = await client.DownloadStringTaskAsync(string.Format("{0}{1}/CurrentContact", _configuration.ServiceBaseUrl, ConfigurationConstants.ContactEndpoint));
                    response = client.GetResponseObject<GetCurrentContactResponse>(responseString);
                }
                catch (WebException ex)
                {
                    response = HandleWebException<GetCurrentContactResponse>(ex);
                }
                catch (Exception e)
                {
                    response.Result = Models.Result.New(unknownErrorCode, e.Message);
                }
            }

            return response;
            }

            /// <inheritdoc />
            public async Task<GetCurrentContactResponse> GetCurrentContactAsync()
        {
            // Builds the request from the stored token alone.
            var request = new GetCurrentContactRequest()
            {
                AuthorizationToken = _authToken
            };

            return await GetCurrentContactAsync(request);
        }
        #endregion

        #region Registration

        /// <inheritdoc />
        public async Task<CreateRegistrationResponse> CreateRegistrationAsync(CreateRegistrationRequest request)
        {
            var response = new CreateRegistrationResponse();
            if (!request.Valid)
            {
                response.Result = Models.Result.New(invalidRequest);
                return response;
            }

            // The username is overwritten with the contact's email address after the validity
            // check, so validation sees the caller's original username. This runs outside the try
            // block, so any exception it raises reaches the caller instead of becoming a Result.
            request.Contact.UserIdentity.Username = request.Contact.EmailAddress;

            using (var client = new AccountsWebClient(_configuration, HttpContentTypes.JSON, HttpContentTypes.JSON,
                authorizationHeader: request.AuthorizationHeader, productCode: _productCode,
                impersonationToken: _impersonationToken))
            {
                try
                {
                    // Registration creation uses the RegistrationEndpoint constant, not the
                    // configurable ProductRegistrationEndpoint used by RegisterProductAsync.
                    var responseString = await client.UploadStringTaskAsync($"{_configuration.ServiceBaseUrl}{ConfigurationConstants.RegistrationEndpoint}/Create",
                        HttpRequestMethod.POST, request.RequestBody);
                    response = client.GetResponseObject<CreateRegistrationResponse>(responseString);
                }
                catch (WebException ex)
                {
                    response = HandleWebException<CreateRegistrationResponse>(ex);
                }
                catch (Exception e)
                {
                    response.Result = Models.Result.New(unknownErrorCode, e.Message);
                }
            }

            return response;
        }

        /// <inheritdoc />
        public async Task<ModifyRegistrationResponse> ModifyRegistrationAsync(ModifyRegistrationRequest request)
        {
            var response = new ModifyRegistrationResponse();
            if (!request.Valid)
            {
                response.Result = Models.Result.New(invalidRequest);
                return response;
            }

            using (var client = new AccountsWebClient(_configuration, HttpContentTypes.JSON, HttpContentTypes.JSON,
                authorizationHeader: request.AuthorizationHeader, productCode: _productCode,
                impersonationToken: _impersonationToken))
            {
                try
                {
                    // Same registration endpoint as creation, with the Modify action.
                    var responseString = await client.UploadStringTaskAsync($"{_configuration.ServiceBaseUrl}{ConfigurationConstants.RegistrationEndpoint}/Modify",
                        HttpRequestMethod.POST, request.RequestBody);
                    response = client.GetResponseObject<ModifyRegistrationResponse>(responseString);
                }
                catch (WebException ex)
                {
                    response = HandleWebException<ModifyRegistrationResponse>(ex);
                }
                catch (Exception e)
                {
                    response.Result = Models.Result.New(unknownErrorCode, e.Message);
                }
            }

            return response;
            }

            /// <inheritdoc />
            public Task<ModifyRegistrationResponse> ModifyRegistrationAsync(string modificationCode, DateTime? startDate = null)
        {
            // A missing startDate becomes DateTime.UtcNow at the moment of the call. Example:
            // calling with only a code sends the current UTC time as the start date.
            var request = new ModifyRegistrationRequest()
            {
                AuthorizationToken = _authToken,
                ModificationCode = modificationCode,
                StartDate = startDate ?? DateTime.UtcNow
            };

            // The task is returned without await, so this overload has no async state machine.
            // Validation, transport and error mapping still happen inside the request overload.
            return ModifyRegistrationAsync(request);
        }

        /// <inheritdoc />
        public async Task<GetRegistrationOverviewResponse> GetRegistrationOverviewAsync(GetRegistrationOverviewRequest request)
        {
            var response = new GetRegistrationOverviewResponse();
            if (!request.Valid)
            {
                response.Result = Models.Result.New(invalidRequest);
                return response;
            }

            using (var client = new AccountsWebClient(_configuration, HttpContentTypes.JSON, HttpContentTypes.JSON,
                authorizationHeader: request.AuthorizationHeader, productCode: _productCode,
                impersonationToken: _impersonationToken))
            {
                try
                {
                    // GET requests carry no body, so for the Overview, Details and CurrentLicenses
                    // actions the request object only supplies the authorization header and passes
                    // Valid.
                    var responseString = await client.DownloadStringTaskAsync(string.Format("{0}{1}/Overview", _configuration.ServiceBaseUrl, ConfigurationConstants.RegistrationEndpoint));
                    response = client.GetResponseObject<GetRegistrationOverviewResponse>(responseString);
                }
                catch (WebException ex)
                {
                    response = HandleWebException<GetRegistrationOverviewResponse>(ex);
                }
                catch (Exception e)
                {
                    response.Result = Models.Result.New(unknownErrorCode, e.Message);
                }
            }

            return response;
            }

            /// <inheritdoc />
            public async Task<GetRegistrationOverviewResponse> GetRegistrationOverviewAsync()
        {
            // Builds an overview request from the stored token alone.
            var request = new GetRegistrationOverviewRequest()
            {
                AuthorizationToken = _authToken
            };

            return await GetRegistrationOverviewAsync(request);
        }

        /// <inheritdoc />
        public async Task<GetRegistrationDetailsResponse> GetRegistrationDetailsAsync(GetRegistrationDetailsRequest request)
        {
            var response = new GetRegistrationDetailsResponse();
            if (!request.Valid)
            {
                response.Result = Models.Result.New(invalidRequest);
                return response;
            }

            using (var client = new AccountsWebClient(_configuration, HttpContentTypes.JSON, HttpContentTypes.JSON,
                authorizationHeader: request.AuthorizationHeader, productCode: _productCode,
                impersonationToken: _impersonationToken))
            {
                try
                {
                    // Same GET pattern as Overview, using the Details action of the registration
                    // endpoint.
                    var responseString = await client.DownloadStringTaskAsync(string.Format("{0}{1}/Details", _configuration.ServiceBaseUrl, ConfigurationConstants.RegistrationEndpoint));
                    response = client.GetResponseObject<GetRegistrationDetailsResponse>(responseString);
                }
                catch (WebException ex)
                {
                    response = HandleWebException<GetRegistrationDetailsResponse>(ex);
                }
                catch (Exception e)
                {
                    response.Result = Models.Result.New(unknownErrorCode, e.Message);
                }
            }

            return response;
            }

            /// <inheritdoc />
            public async Task<GetRegistrationDetailsResponse> GetRegistrationDetailsAsync()
        {
            // Forwards the stored token in a new details request.
            var request = new GetRegistrationDetailsRequest()
            {
                AuthorizationToken = _authToken
            };

            return await GetRegistrationDetailsAsync(request);
        }

        /// <inheritdoc />
        public async Task<GetCurrentLicensesResponse> GetCurrentLicensesAsync(GetCurrentLicensesRequest request)
        {
            var response = new GetCurrentLicensesResponse();
            if (!request.Valid)
            {
                response.Result = Models.Result.New(invalidRequest);
                return response;
            }

            using (var client = new AccountsWebClient(_configuration, HttpContentTypes.JSON, HttpContentTypes.JSON,
                authorizationHeader: request.AuthorizationHeader, productCode: _productCode,
                impersonationToken: _impersonationToken))
            {
                try
                {
                    // Fetches the CurrentLicenses action of the registration endpoint, not the
                    // license endpoint used by the license search and key calls.
                    var responseString = await client.DownloadStringTaskAsync(string.Format("{0}{1}/CurrentLicenses", _configuration.ServiceBaseUrl, ConfigurationConstants.RegistrationEndpoint));
                    response = client.GetResponseObject<GetCurrentLicensesResponse>(responseString);
                }
                catch (WebException ex)
                {
                    response = HandleWebException<GetCurrentLicensesResponse>(ex);
                }
                catch (Exception e)
                {
                    response.Result = Models.Result.New(unknownErrorCode, e.Message);
                }
            }

            return response;
            }

            /// <inheritdoc />
            public async Task<GetCurrentLicensesResponse> GetCurrentLicensesAsync()
            {
                // Uses the stored token, read when this overload runs.
                var request = new GetCurrentLicensesRequest()
                {
                    AuthorizationToken = _authToken
                };

                return await GetCurrentLicensesAsync(request);
            }
        #endregion
    }
}
