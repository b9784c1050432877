/*
 * Exercises every public call of AccountsApiClient end to end against the HTTPS server that
 * StandInFixture runs, and checks the typed responses that come back. All the test classes in the
 * "StandIn" collection share one fixture instance, so its server, its store and its preset account
 * live for the whole run. Most tests begin with NewAccountAsync, which gives a client already
 * signed in to a fresh account, so counters and searches start from zero. A few tests use
 * SignedInAsync or NewClient to reach the preset account. Each test first makes its calls in order
 * and then asserts on the results, because later calls depend on state the earlier ones leave on
 * the server.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using Galsatix.AccountsApi.Client.Helpers;
using Galsatix.AccountsApi.Client.Models;
using Galsatix.AccountsApi.Client.Models.Dto;
using Xunit;

namespace Galsatix.AccountsApi.Client.Tests
{
    /// <summary>
    /// Each call of AccountsApiClient, over HTTPS against the stand-in.
    /// </summary>
    [Collection("StandIn")]
    public class AccountsApiClientTests
    {
        /// <summary>
        /// xUnit injects the one fixture shared by the "StandIn" collection, so every test in this
        /// class talks to the same server and store.
        /// </summary>
        private readonly StandInFixture _standIn;

        public AccountsApiClientTests(StandInFixture standIn)
        {
            _standIn = standIn;
        }

        [Fact]
        public async Task SignInIssuesAndRefreshesTokens()
        {
            // The client has no authorization token yet, so only the sign-in calls below can
            // succeed with it.
            var client = _standIn.NewClient();

            var byRequest = await client.AuthorizeAsync(new AuthorizationRequest
            {
                Username = StandInFixture.Email, Password = StandInFixture.Password
            });
            var byPair = await client.AuthorizeAsync(StandInFixture.Email, StandInFixture.Password);
            var refreshed = await client.RefreshAuthorizationAsync(byPair.RefreshToken);
            // Creating a registration needs an administrative token, which the signed-in preset
            // client supplies.
            var admin = await _standIn.SignedInAsync();
            var plusAddress = StandInFixture.NewRegistration(admin.AuthorizationToken, $"{Guid.NewGuid():N}+tag@example.com");
            plusAddress.Contact.UserIdentity.Password = "Pa&ss+w=rd %1";
            await admin.CreateRegistrationAsync(plusAddress);
            var formCharacters = await client.AuthorizeAsync(plusAddress.Contact.EmailAddress, "Pa&ss+w=rd %1");

            Assert.True(byRequest.Result.IsSuccess);
            Assert.Equal(StandInFixture.Email, byRequest.EmailAddress);
            Assert.Equal(3600, byPair.ExpiresIn);
            Assert.NotEqual(byRequest.AuthorizationToken, byPair.AuthorizationToken);
            Assert.True(refreshed.Result.IsSuccess);
            Assert.NotEqual(byPair.RefreshToken, refreshed.RefreshToken);
            // Proves the refreshed token is usable by making an authenticated call with a client
            // built from it.
            Assert.True((await _standIn.NewClient(refreshed.AuthorizationToken).GetCurrentContactAsync()).Result.IsSuccess);
            // The result's ToString ("code: message") is passed as the failure text, so a failure
            // shows why the sign-in was refused.
            Assert.True(formCharacters.Result.IsSuccess, formCharacters.Result.ToString());
            // The certificate check must not be installed on the process-wide ServicePointManager
            // callback, because that callback would apply to every other HTTPS request in the
            // process.
            Assert.Null(ServicePointManager.ServerCertificateValidationCallback);
        }

        [Fact]
        public async Task ProductRegistrationNeedsAccountCredentials()
        {
            // The password is discarded because each call below passes StandInFixture.Password
            // directly.
            var (client, email, _) = await _standIn.NewAccountAsync();

            var registered = await client.RegisterProductAsync(email, StandInFixture.Password);
            var authorized = await client.RegisterProductAndAuthorizeAsync(email, StandInFixture.Password, OneGuardProductCodes.ONEGUARD_ANTIVIRUS);
            // A made-up product key is used and expected to be refused, so this call checks the
            // error path rather than success.
            var withKey = await client.RegisterProductWithProductKeyAsync("ABCD-EFGH", StandInFixture.ProductCode);

            Assert.True(registered.Result.IsSuccess);
            Assert.StartsWith(StandInFixture.ProductCode + " registered", registered.Result.Message);
            Assert.False(string.IsNullOrEmpty(authorized.AuthorizationToken));
            Assert.Equal(OneGuardProductCodes.ONEGUARD_ANTIVIRUS, authorized.AuthorizedProductCode);
            // -403 is a negative HTTP status code, which is how the client reports a refused call.
            Assert.Equal(-403, withKey.Result.Code);
        }

        [Fact]
        public async Task ContactsAreAuthenticatedSearchedAndSignedIn()
        {
            var (client, email, accountId) = await _standIn.NewAccountAsync();

            var authenticated = await client.AuthenticateUserAsync(email, StandInFixture.Password);
            var signedIn = await client.SignInProductAsync(email, StandInFixture.Password);
            var byEmail = await client.SearchContactAsync(email);
            // Searches a second time by the customer id that the email search returned; .Value
            // throws if the id came back null.
            var byCustomer = await client.SearchContactAsync(byEmail.Contacts.Single().Account.KeysonlineCustomerId.Value);
            var reset = await client.SendPasswordResetCodeAsync(email);
            var signInUrl = await client.GetAutoSignInUrlAsync(RedirectionCodes.MY_PRODUCTS);
            var current = await client.GetCurrentContactAsync();

            Assert.Equal(accountId, authenticated.Contact.Account.AccountId);
            Assert.Equal(accountId, signedIn.Registration.EnduserAccountId);
            // Exactly one contact matches, because the mailbox of each new account is unique.
            Assert.Equal(1, byEmail.TotalItems);
            Assert.Equal("Lovelace", byEmail.Contacts[0].LastName);
            Assert.Equal(email, byCustomer.Contacts.Single().EmailAddress);
            Assert.Contains(email, reset.Result.Message);
            // Only the prefix is compared, because the value after Code= is a one-time code that
            // changes on every call.
            Assert.StartsWith(_standIn.Server.Url + "/AutoSignIn?RedirectUrlCode=MY_PRODUCTS&Code=", signInUrl.Url);
            Assert.Equal(email, current.Contact.EmailAddress);
        }

        [Fact]
        public async Task RegistrationGetsATrialLicenceFromAModificationCode()
        {
            var (client, _, accountId) = await _standIn.NewAccountAsync();
            // Given with DateTimeKind.Utc so that it compares directly with the parsed start date
            // after ToUniversalTime.
            var start = new DateTime(2026, 12, 1, 0, 0, 0, DateTimeKind.Utc);

            // The modification code applies a trial to the current registration, starting at the
            // given date.
            var modified = await client.ModifyRegistrationAsync(ModificationCodes.ONEGUARD_PATCHMANAGEMENT_TRIAL, start);
            var overview = (await client.GetRegistrationOverviewAsync()).RegistrationOverview;
            var details = (await client.GetRegistrationDetailsAsync()).Registration;
            var current = await client.GetCurrentLicensesAsync();

            Assert.True(modified.Result.IsSuccess);
            var licence = overview.Licenses.Single();
            Assert.Equal(OneGuardProductCodes.ONEGUARD_PATCHMANAGEMENT, licence.Product.ProductCode);
            // The parsed start date is converted back to UTC, so the check holds whatever Kind the
            // parse produced.
            Assert.Equal(start, licence.LicenseStartDate.Value.ToUniversalTime());
            // Subtracting the two nullable dates gives a nullable TimeSpan; a 30-day trial gives
            // exactly 30 days.
            Assert.Equal(TimeSpan.FromDays(30), licence.LicenseEndDate - licence.LicenseStartDate);
            Assert.Equal(RegistrationBillingStatus.Trial, overview.BillingStatus);
            Assert.Equal(accountId, details.EnduserAccountId);
            // Attributes is indexed by name; a missing key would throw rather than fail the
            // assertion.
            Assert.Equal(RegistrationTemplateCodes.ONEGUARD_V1, details.Attributes["RegistrationTemplateCode"]);
            Assert.Equal(LicenseBillingStatus.NotPaid, current.Licenses.Single().BillingStatus);
        }

        [Fact]
        public async Task EventsArePostedOneByOneInBatchesAndUploaded()
        {
            var (client, _, _) = await _standIn.NewAccountAsync();
            // Each call to the factory builds a new event, so no instance is posted twice.
            Func<Event> newEvent = () => new Event { ProductInstanceId = "instance-1", ClientId = "client-1", EventDate = DateTime.UtcNow };

            var single = await client.PostSingleEventAsync(newEvent());
            var batch = await client.PostBatchEventAsync(new List<Event> { newEvent(), newEvent() });
            var upload = await client.UploadEventsAsync(new List<Event> { newEvent(), newEvent(), newEvent() });

            Assert.Equal("1 of 1 event items stored; the account has 1", single.Result.Message);
            // A batch returns one result per item, in the order the items were sent.
            Assert.Equal(new[] { "event 1 stored", "event 2 stored" }, batch.ResultList.Select(r => r.Message));
            Assert.Equal("3 of 3 event items stored; the account has 6", upload.Result.Message);
        }

        [Fact]
        public async Task UsageIsPostedOneByOneInBatchesAndUploaded()
        {
            var (client, _, _) = await _standIn.NewAccountAsync();
            Func<Usage> newUsage = () => new Usage { ProductInstanceId = "instance-1", UsageDate = DateTime.UtcNow };

            var single = await client.PostSingleUsageAsync(newUsage());
            var batch = await client.PostBatchUsageAsync(new List<Usage> { newUsage(), newUsage() });
            var upload = await client.UploadUsageAsync(new List<Usage> { newUsage() });

            Assert.Equal("1 of 1 usage items stored; the account has 1", single.Result.Message);
            Assert.All(batch.ResultList, result => Assert.True(result.IsSuccess));
            Assert.Equal(2, batch.ResultList.Count);
            Assert.Equal("1 of 1 usage items stored; the account has 4", upload.Result.Message);
        }

        [Fact]
        public async Task PurchaseUrlNamesTheAccountAndProduct()
        {
            var (client, _, accountId) = await _standIn.NewAccountAsync();

            var purchase = await client.GetPurchaseUrlAsync();

            // The URL carries the new account's id and the fixture's default product code as query
            // parameters.
            Assert.Equal($"{_standIn.Server.Url}/Purchase/Buy?AccountId={accountId}&ProductCode={StandInFixture.ProductCode}", purchase.PurchaseUrl);
            // Serializing the response with DataContractSerializer throws if the type cannot be
            // serialized; the bytes go to Stream.Null and are discarded.
            new DataContractSerializer(typeof(GetPurchaseUrlResponse)).WriteObject(Stream.Null, purchase);
        }

        [Fact]
        public async Task SalesforceQuoteIsQueued()
        {
            var client = await _standIn.SignedInAsync();

            var queued = await client.QueueQuoteAsync(new QueueQuoteRequest
            {
                AuthorizationToken = client.AuthorizationToken,
                Quote = new SalesforceQuote { QuoteNumber = "Q-00042", Price = 99.5m, QuoteDate = DateTime.UtcNow }
            });

            Assert.StartsWith("Quote Q-00042 queued", queued.Result.Message);
        }

        [Fact]
        public async Task LicenceServerRefusesEveryKeyCall()
        {
            // Every call uses the preset signed-in client, and the token is copied once for the
            // request that needs it explicitly.
            var client = await _standIn.SignedInAsync();
            var token = client.AuthorizationToken;

            // The results are gathered first so one assertion can check them all; the awaits still
            // run one after another.
            var results = new[]
            {
                (await client.SearchLicenseAsync("KEY-1")).Result,
                (await client.VerifyFreeLicenseUpgradeAsync("KEY-1")).Result,
                (await client.FreeLicenseUpgradeAsync("KEY-1")).Result,
                (await client.InsertProductKeyAsync(7, "KEY-1")).Result,
                (await client.SetLicensePropertiesAsync(new SetLicensePropertiesRequest
                {
                    AuthorizationToken = token, LicenseId = 7, FriendlyName = "Office"
                })).Result
            };

            // Every key call must come back with -403, whatever request shape it used.
            Assert.All(results, result => Assert.Equal(-403, result.Code));
        }

        [Fact]
        public async Task LocationComesFromTheContactAndCountryFacts()
        {
            // The account is created with the city "Hamburg", so the location below can be traced
            // back to the contact.
            var (client, _, _) = await _standIn.NewAccountAsync("Hamburg");
            var token = client.AuthorizationToken;

            // The address is a private-range IP, so the expected city can only come from the
            // account's contact data.
            var location = await client.GetGeoLocationAsync(new GetGeoLocationRequest { AuthorizationToken = token, IpAdress = "192.168.1.20" });
            var country = await client.LookupCountryAsync(new LookupCountryRequest { AuthorizationToken = token, CountryName = "Germany" });

            Assert.Equal("Hamburg", location.GeoLocation.City);
            Assert.Equal("DE", location.GeoLocation.CountryCode);
            Assert.Equal("DEU", country.IsoAlpha3);
            Assert.Equal("EUR", country.DefaultCurrency);
        }

        [Fact]
        public async Task LicencesAreImportedFromAJsonArray()
        {
            var client = await _standIn.SignedInAsync();
            // Serializer.Serialize turns the list into the JSON array text that
            // LicensesRequest.JSONString carries.
            var licences = Serializer.Serialize(new List<License> { new License { ProductKey = "IMPORTED-1" } });

            var imported = await client.ImportLicensesAsync(new LicensesRequest { AuthorizationToken = client.AuthorizationToken, JSONString = licences });

            Assert.Equal("1 licences imported", imported.Result.Message);
        }

        [Fact]
        public async Task ReportsExportFilteredAccountsAndLicences()
        {
            // Taken before the account is created, so the new account's creation time falls at or
            // after this value.
            var since = DateTime.UtcNow;
            var (client, _, accountId) = await _standIn.NewAccountAsync();
            var token = client.AuthorizationToken;
            var customerId = (await client.GetCurrentContactAsync()).Contact.Account.KeysonlineCustomerId;
            // Imports two licences with different start-date strings for the export filter below.
            await client.ImportLicensesAsync(new LicensesRequest
            {
                AuthorizationToken = token,
                JSONString = Serializer.Serialize(new List<License>
                {
                    new License { Id = 71, LicenseStartDateString = "2026-11-01T00:00:00Z" },
                    new License { Id = 72, LicenseStartDateString = "2026-06-01T00:00:00Z" }
                })
            });

            var accountsJob = await client.ExportAccountsAsync(new ExportAccountsAsyncRequest
            {
                AuthorizationToken = token, AccountType = AccountType.Enduser, MinimumCreatedOn = since
            });
            // Filters licences by the account's customer id and by MinimumCreatedOn.
            var licencesJob = await client.ExportLicensesAsync(new ExportLicensesAsyncRequest
            {
                AuthorizationToken = token, RelatedCustomerId = customerId, MinimumCreatedOn = new DateTime(2026, 10, 1)
            });
            var accounts = await client.ExportStatus(new ExportStatusRequest { AuthorizationToken = token, JobUniqueId = accountsJob.JobUniqueId });
            var licences = await client.ExportStatus(new ExportStatusRequest { AuthorizationToken = token, JobUniqueId = licencesJob.JobUniqueId });

            Assert.Equal(JobStatus.Ready, accounts.Status);
            // The status URL is the server URL joined to the ResourcePath that the job returned.
            Assert.Equal(_standIn.Server.Url + accountsJob.ResourcePath, accounts.Url);
            Assert.Equal(accountId, accounts.Accounts.Single().AccountId);
            // Of the two imported licences, only licence 71 is expected to pass the export filter.
            Assert.Equal(71, licences.Licenses.Single().LicenseId);
            // Checks that an exported account can be serialized with DataContractSerializer.
            new DataContractSerializer(typeof(ExportAccount)).WriteObject(Stream.Null, accounts.Accounts.Single());
        }

        [Fact]
        public async Task PartnerApplicationIsActivatedWithItsVerificationCode()
        {
            var client = await _standIn.SignedInAsync();
            // A fresh mailbox on each run keeps the partner application from clashing with earlier
            // ones.
            var email = $"{Guid.NewGuid():N}@partner.example";

            var created = await client.CreatePartnerApplication(new CreatePartnerApplicationRequest
            {
                AuthorizationToken = client.AuthorizationToken, Email = email, Password = "Partner-1", CompanyName = "Resellers Ltd", CountryIso2 = "GB"
            });
            // Signing in before activation must fail with -400.
            var beforeActivation = await client.AuthorizeAsync(email, "Partner-1");
            var activated = await client.ActivatePartnerApplication(new ActivatePartnerApplicationRequest
            {
                AuthorizationToken = client.AuthorizationToken, VerificationCode = _standIn.Server.Store.VerificationCodeOf(email)
            });
            var afterActivation = await client.AuthorizeAsync(email, "Partner-1");

            Assert.True(created.KeysOnlineCustomerId > 0);
            Assert.Equal(-400, beforeActivation.Result.Code);
            Assert.Equal(created.AccountId, activated.AccountId);
            // After activation, the partner can sign in and gets the same account id that creation
            // returned.
            Assert.Equal(created.AccountId, afterActivation.AccountId);
        }

        [Fact]
        public async Task ServiceIsTheOneTheConfigurationNamesWithItsCertificate()
        {
            // The configuration names the server URL and its token path, and the client is built
            // with it instead of the default.
            var configuration = new TestConfiguration(_standIn.Server.Url, "/auth/token");
            var client = new AccountsApiClient(StandInFixture.ClientId, configuration: configuration);

            var reached = await client.AuthorizeAsync(StandInFixture.Email, StandInFixture.Password);
            // The same configuration object is changed after the client was built, so the next
            // call reads the new certificate subject.
            configuration.CertificateSubject = Certificates.ProductionSubject;
            var wrongCertificate = await client.AuthorizeAsync(StandInFixture.Email, StandInFixture.Password);

            Assert.True(reached.Result.IsSuccess);
            // A certificate that does not match the configured subject fails the TLS handshake,
            // which the client reports as ResultCode.Error with an SSL message.
            Assert.Equal(ResultCode.Error, wrongCertificate.Result.Code);
            Assert.Contains("SSL", wrongCertificate.Result.Message);
        }
    }
}
