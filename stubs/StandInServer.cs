// Stand-in of the Galsatix Accounts API service, for running and testing the client on this machine.
// It is not the real service: it keeps its accounts in memory and serves only the routes and fields
// that AccountsApiClient sends and reads, over HTTPS on 127.0.0.1 with a self-signed certificate for
// CN=localhost that it adds to the current user's Root store while it runs. Nothing is ever paid or
// licensed here, and its licence server part makes and confirms no key.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using Galsatix.AccountsApi.Client.Helpers;
using Galsatix.AccountsApi.Client.Models;
using Galsatix.AccountsApi.Client.Models.Dto;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace Galsatix.AccountsApi.StandIn
{
    /// <summary>
    /// The answer of a refused call: an HTTP status and the message of its negative result.
    /// </summary>
    public class StandInError : Exception
    {
        public StandInError(HttpStatusCode status, string message) : base(message)
        {
            Status = status;
        }

        public HttpStatusCode Status { get; }
    }

    [DataContract]
    internal class ErrorResponse : BaseResponse { }

    public sealed class StandInServer : IAsyncDisposable
    {
        private readonly WebApplication _app;
        private readonly X509Certificate2 _trustedCertificate;

        private StandInServer(WebApplication app, X509Certificate2 trustedCertificate, StandInStore store)
        {
            _app = app;
            _trustedCertificate = trustedCertificate;
            Store = store;
        }

        /// <summary>
        /// Base URL for a TestConfiguration: https://localhost:PORT
        /// </summary>
        public string Url { get; private set; }

        public StandInStore Store { get; }

        public static async Task<StandInServer> StartAsync(string email, string password, int port = 0)
        {
            var certificate = CreateCertificate();
            var trusted = X509CertificateLoader.LoadCertificate(certificate.Export(X509ContentType.Cert));
            using (var root = new X509Store(StoreName.Root, StoreLocation.CurrentUser))
            {
                root.Open(OpenFlags.ReadWrite);
                root.Add(trusted);
            }

            var builder = WebApplication.CreateSlimBuilder();
            builder.Logging.SetMinimumLevel(LogLevel.Warning);
            builder.WebHost.ConfigureKestrel(options =>
                options.Listen(IPAddress.Loopback, port, listen => listen.UseHttps(certificate)));
            var app = builder.Build();

            var store = new StandInStore();
            store.CreateAccount(email, password, null, null, null, null, AccountType.Enduser, true);
            var server = new StandInServer(app, trusted, store);
            server.MapRoutes();

            try
            {
                await app.StartAsync();
            }
            catch
            {
                await server.DisposeAsync(); // a failed start (a port in use) leaves no certificate trusted
                throw;
            }
            var address = app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First();
            server.Url = $"https://localhost:{new Uri(address).Port}";
            store.BaseUrl = server.Url;
            return server;
        }

        public Task WaitForShutdownAsync()
        {
            return _app.WaitForShutdownAsync();
        }

        public async ValueTask DisposeAsync()
        {
            await _app.StopAsync();
            await _app.DisposeAsync();
            using (var root = new X509Store(StoreName.Root, StoreLocation.CurrentUser))
            {
                root.Open(OpenFlags.ReadWrite);
                root.Remove(_trustedCertificate);
            }
        }

        private static X509Certificate2 CreateCertificate()
        {
            using (var key = RSA.Create(2048))
            {
                var request = new CertificateRequest("CN=localhost", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                var names = new SubjectAlternativeNameBuilder();
                names.AddDnsName("localhost");
                request.CertificateExtensions.Add(names.Build());
                request.CertificateExtensions.Add(new X509BasicConstraintsExtension(false, false, 0, true));
                request.CertificateExtensions.Add(new X509KeyUsageExtension(
                    X509KeyUsageFlags.DigitalSignature | X509KeyUsageFlags.KeyEncipherment, true));
                request.CertificateExtensions.Add(new X509EnhancedKeyUsageExtension(
                    new OidCollection { new Oid("1.3.6.1.5.5.7.3.1") }, false));
                return request.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddYears(1));
            }
        }

        private void MapRoutes()
        {
            var store = Store;
            _app.MapPost("/auth/token", async context =>
            {
                var form = await context.Request.ReadFormAsync();
                try
                {
                    var response = store.IssueToken(form["grant_type"], form["username"], form["password"],
                        form["refresh_token"], form["client_id"]);
                    await Send(context, HttpStatusCode.OK, response);
                }
                catch (StandInError e)
                {
                    var error = new AuthorizationError
                    {
                        Error = form["grant_type"] == "password" || form["grant_type"] == "refresh_token"
                            ? "invalid_grant" : "unsupported_grant_type",
                        Description = e.Message
                    };
                    context.Response.StatusCode = (int)e.Status;
                    context.Response.ContentType = "application/json";
                    await context.Response.WriteAsync(Serializer.Serialize(error));
                }
            });
            _app.MapPost("/auth/register", Handle<RegisterProductRequest>((_, request, context) =>
                store.RegisterProduct(context.Request.Headers.Authorization,
                    context.Request.Headers["X-ProductKey-Authorization"], request), false));

            _app.MapPost("/Contact/AuthenticateUser", Handle<AuthenticateUserRequest>((_, request, _) =>
                store.AuthenticateUser(request.Username, request.Password, new AuthenticateUserResponse())));
            _app.MapPost("/Contact/SignInProduct", Handle<SignInProductRequest>((_, request, _) =>
                store.SignInProduct(request)));
            _app.MapPost("/Contact/Search", Handle<SearchContactRequest>((_, request, _) => store.SearchContacts(request)));
            _app.MapPost("/Contact/ResetPassword", Handle<SendPasswordResetCodeRequest>((_, request, _) =>
                store.SendPasswordResetCode(request.EmailAddress)));
            _app.MapPost("/Contact/GetAutoSignInUrl", Handle<GetAutoSignInUrlRequest>((account, request, _) =>
                store.GetAutoSignInUrl(account, request.RedirectUrlCode ?? request.RedirectionUrlCode)));
            _app.MapGet("/Contact/CurrentContact", Handle<GetCurrentContactRequest>((account, _, _) =>
                new GetCurrentContactResponse { AccountId = account.Account.AccountId, Contact = account.Contact }));

            _app.MapPost("/Registration/Create", Handle<CreateRegistrationRequest>((_, request, _) => store.CreateRegistration(request)));
            _app.MapPost("/Registration/Modify", Handle<ModifyRegistrationRequest>((account, request, _) =>
                store.ModifyRegistration(account, request.ModificationCode, request.StartDate)));
            _app.MapGet("/Registration/Overview", Handle<GetRegistrationOverviewRequest>((account, _, _) => store.GetOverview(account)));
            _app.MapGet("/Registration/Details", Handle<GetRegistrationDetailsRequest>((account, _, _) =>
                new GetRegistrationDetailsResponse { AccountId = account.Account.AccountId, Registration = store.CurrentRegistration(account) }));
            _app.MapGet("/Registration/CurrentLicenses", Handle<GetCurrentLicensesRequest>((account, _, _) =>
                new GetCurrentLicensesResponse
                {
                    AccountId = account.Account.AccountId,
                    Licenses = store.CurrentRegistration(account).Licenses.Where(license => !license.IsExpired).ToList()
                }));

            Func<Event, bool> validEvent = e => e != null && e.Valid;
            Func<Usage, bool> validUsage = u => u != null && u.Valid;
            _app.MapPost("/Event/Single", Handle<PostSingleEventRequest>((account, request, _) =>
                store.StoreItems(account, new[] { request.Event }, validEvent, "event", new PostSingleEventResponse(), null)));
            _app.MapPost("/Event/Batch", Handle<PostBatchEventRequest>((account, request, _) =>
            {
                var response = new PostBatchEventResponse();
                return store.StoreItems(account, request.EventList, validEvent, "event", response, response.ResultList);
            }));
            _app.MapPost("/Event/Upload", Handle<UploadEventsRequest>((account, request, _) =>
                store.StoreItems(account, request.EventList, validEvent, "event", new UploadEventsResponse(), null)));
            _app.MapPost("/Usage/Single", Handle<PostSingleUsageRequest>((account, request, _) =>
                store.StoreItems(account, new[] { request.Usage }, validUsage, "usage", new PostSingleUsageResponse(), null)));
            _app.MapPost("/Usage/Batch", Handle<PostBatchUsageRequest>((account, request, _) =>
            {
                var response = new PostBatchUsageResponse();
                return store.StoreItems(account, request.UsageList, validUsage, "usage", response, response.ResultList);
            }));
            _app.MapPost("/Usage/Upload", Handle<UploadUsageRequest>((account, request, _) =>
                store.StoreItems(account, request.UsageList, validUsage, "usage", new UploadUsageResponse(), null)));

            _app.MapGet("/Purchase/GetUrl", Handle<GetPurchaseUrlRequest>((account, _, context) =>
                store.GetPurchaseUrl(account, context.Request.Headers["X-Galsatix-ProductCode"])));
            _app.MapPost("/Salesforce/QueueQuote", Handle<QueueQuoteRequest>((account, request, _) => store.QueueQuote(account, request.Quote)));

            foreach (var operation in new[] { "FreeLicenseUpgrade", "VerifyFreeLicenseUpgrade", "Search", "InsertProductKey", "SetLicenseProperties" })
                _app.MapPost("/License/" + operation, context => Answer(context, _ =>
                {
                    Authenticate(context);
                    throw new StandInError(HttpStatusCode.Forbidden, "The stand-in licence server makes and confirms no key.");
                }));

            _app.MapPost("/Location/GetGeoLocation", Handle<GetGeoLocationRequest>((account, request, _) =>
                store.GetGeoLocation(account, request.IpAdress ?? request.IpAddress)));
            _app.MapPost("/Location/LookupCountry", Handle<LookupCountryRequest>((account, request, _) =>
                store.LookupCountry(account, request.CountryName, request.IpAdress)));

            _app.MapPost("/Import/Licenses", context => Answer(context, body => store.ImportLicenses(Authenticate(context), body)));

            _app.MapPost("/Report/ExportAccountsAsync", Handle<ExportAccountsAsyncRequest>((account, request, _) =>
                store.ExportAccounts(account, request)));
            _app.MapPost("/Report/ExportLicensesAsync", Handle<ExportLicensesAsyncRequest>((account, request, _) =>
                store.ExportLicenses(account, request)));
            _app.MapPost("/Report/ExportStatus", Handle<ExportStatusRequest>((account, request, _) =>
                store.ExportStatus(account, request.JobUniqueId)));

            _app.MapPost("/PartnerAutomation/Create", Handle<CreatePartnerApplicationRequest>((_, request, _) =>
                store.CreatePartnerApplication(request)));
            _app.MapPost("/PartnerAutomation/Activate", Handle<ActivatePartnerApplicationRequest>((_, request, _) =>
                store.ActivatePartnerApplication(request.VerificationCode)));
        }

        /// <summary>
        /// A route that reads its request with the library's Serializer and, unless it is the product registration,
        /// needs the bearer token of a live sign-in.
        /// </summary>
        private RequestDelegate Handle<TRequest>(Func<StandInAccount, TRequest, HttpContext, BaseResponse> operation,
            bool needsToken = true) where TRequest : class
        {
            return context => Answer(context, body =>
            {
                var account = needsToken ? Authenticate(context) : null;
                TRequest request = null;
                if (HttpMethods.IsPost(context.Request.Method))
                {
                    request = Serializer.Deserialize<TRequest>(body);
                    if (request == null)
                        throw new StandInError(HttpStatusCode.BadRequest, "The request body is not a " + typeof(TRequest).Name + ".");
                }
                return operation(account, request, context);
            });
        }

        private async Task Answer(HttpContext context, Func<string, BaseResponse> operation)
        {
            string body;
            using (var reader = new StreamReader(context.Request.Body))
                body = await reader.ReadToEndAsync();
            try
            {
                BaseResponse response;
                lock (Store)
                    response = operation(body);
                await Send(context, HttpStatusCode.OK, response);
            }
            catch (StandInError e)
            {
                await Send(context, e.Status, new ErrorResponse { Result = Result.New(-(int)e.Status, e.Message) });
            }
        }

        private StandInAccount Authenticate(HttpContext context)
        {
            string header = context.Request.Headers.Authorization;
            const string bearer = "Bearer ";
            var account = header != null && header.StartsWith(bearer, StringComparison.OrdinalIgnoreCase)
                ? Store.AccountOfToken(header.Substring(bearer.Length).Trim())
                : null;
            if (account == null)
                throw new StandInError(HttpStatusCode.Unauthorized, "A live bearer token is needed.");
            return account;
        }

        private static Task Send(HttpContext context, HttpStatusCode status, BaseResponse response)
        {
            context.Response.StatusCode = (int)status;
            context.Response.ContentType = "application/json";
            return context.Response.WriteAsync(Serializer.Serialize(response));
        }
    }
}
