/*
 * Checks the client-side parts that do not need a working server: request validation, the form
 * bodies and headers of sign-in requests, the Result type's comparison and text,
 * ParameterCollection merging, and the parsing of date and duration strings. Two tests still make
 * calls, one against the fixture's server to map HTTP errors to negative codes, and one against a
 * port where nothing listens to show that invalid requests are refused before any request is sent.
 * Result codes are compared as plain integers through the operators that Result defines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Galsatix.AccountsApi.Client.Helpers;
using Galsatix.AccountsApi.Client.Models;
using Galsatix.AccountsApi.Client.Models.Dto;
using Xunit;

namespace Galsatix.AccountsApi.Client.Tests
{
    /// <summary>
    /// Request validation and bodies, error mapping, results and the parsing of response values.
    /// </summary>
    [Collection("StandIn")]
    public class RequestAndResponseTests
    {
        /// <summary>
        /// The same shared fixture as in the other collection tests; only the HTTP error test uses
        /// its server.
        /// </summary>
        private readonly StandInFixture _standIn;

        public RequestAndResponseTests(StandInFixture standIn)
        {
            _standIn = standIn;
        }

        [Fact]
        public async Task InvalidRequestsComeBackAsInvalidAndSendNothing()
        {
            // Nothing listens on port 1: a request that was sent would come back with -1 instead.
            var client = new AccountsApiClient("client-1", "ONG", "token-1", new TestConfiguration("https://localhost:1", "/auth/token"));
            // Shares the first client's configuration but has no token, so calls that need one
            // must fail validation.
            var noToken = new AccountsApiClient("client-1", "ONG", null, client.Configuration);
            var missingCountry = StandInFixture.NewRegistration("token-1", "ada@example.com");
            // Removing the country makes an otherwise complete registration invalid.
            missingCountry.Contact.CountryIso2 = null;
            var eventWithoutClient = new Event { ProductInstanceId = "instance-1", EventDate = DateTime.UtcNow };
            var usageWithoutDate = new Usage { ProductInstanceId = "instance-1" };

            var results = new[]
            {
                (await noToken.GetCurrentContactAsync()).Result,
                (await client.GetGeoLocationAsync(new GetGeoLocationRequest { IpAdress = "127.0.0.1" })).Result,
                (await client.LookupCountryAsync(new LookupCountryRequest { CountryName = "Germany" })).Result,
                (await client.ImportLicensesAsync(new LicensesRequest { JSONString = "[]" })).Result,
                (await client.AuthorizeAsync("ada@example.com", null)).Result,
                (await client.RefreshAuthorizationAsync(" ")).Result,
                (await client.RegisterProductAsync(new RegisterProductRequest { ProductCode = "ONG" })).Result,
                (await client.CreateRegistrationAsync(missingCountry)).Result,
                (await client.SetLicensePropertiesAsync(new SetLicensePropertiesRequest { AuthorizationToken = "token-1", LicenseId = 7 })).Result,
                (await client.PostBatchEventAsync(new List<Event> { eventWithoutClient })).Result,
                (await client.UploadUsageAsync(new List<Usage> { usageWithoutDate })).Result
            };

            // Every result is InvalidParameter rather than -1, which shows that validation stopped
            // each call before it was sent.
            Assert.All(results, result => Assert.Equal(ResultCode.InvalidParameter, result.Code));
            // A request with a product key, code and client id is valid without a username or
            // password.
            Assert.True(new RegisterProductRequest { ProductKey = "KEY-1", ProductCode = "ONG", ClientId = "client-1" }.Valid);
        }

        [Fact]
        public async Task HttpErrorsBecomeNegativeResultCodes()
        {
            var client = _standIn.NewClient();

            // A token the server does not know produces ResultCode.NotAuthorized rather than an
            // exception.
            var deadToken = await _standIn.NewClient("no-such-token").GetCurrentContactAsync();
            var wrongPassword = await client.AuthorizeAsync(StandInFixture.Email, "wrong");
            // Nothing listens on port 1, so the connection fails, and this maps to
            // ResultCode.Error with a non-empty message.
            var noService = await new AccountsApiClient("client-1", "ONG", null, new TestConfiguration("https://localhost:1", "/auth/token"))
                .AuthorizeAsync(StandInFixture.Email, StandInFixture.Password);

            Assert.Equal(ResultCode.NotAuthorized, deadToken.Result.Code);
            Assert.Equal(ResultCode.BadRequest, wrongPassword.Result.Code);
            // A refused sign-in leaves the token null instead of empty or partly filled.
            Assert.Null(wrongPassword.AuthorizationToken);
            Assert.Equal(ResultCode.Error, noService.Result.Code);
            Assert.False(string.IsNullOrEmpty(noService.Result.Message));
        }

        [Fact]
        public void ResultsCompareByCodeAndPrintCodeAndMessage()
        {
            var notFound = Result.New(ResultCode.NotFound, "missing");

            // The operators compare a Result with an int on either side, as well as with another
            // Result of the same code.
            Assert.True(notFound == -404 && -404 == notFound && notFound == Result.New(-404));
            Assert.True(notFound != 0 && 0 != notFound && notFound != Result.Positive());
            // Comparing with a null Result returns false instead of throwing.
            Assert.False(notFound == (Result)null);
            // The ordering operators compare by code: -404 is below 0, equal to -404 and above
            // -405.
            Assert.True(notFound < 0 && notFound <= -404 && notFound >= -404 && notFound > -405);
            Assert.False(notFound > -404 || notFound < -404);
            Assert.True(notFound.Equals(-404));
            Assert.False(notFound.Equals(null));
            // Equals accepts an int but not a string holding the same digits.
            Assert.False(notFound.Equals("-404"));
            Assert.Equal("-404: missing", notFound.ToString());
            // With no message, ToString prints only the code, without the colon.
            Assert.Equal("0", Result.Positive().ToString());
            Assert.False(notFound.IsSuccess);
            Assert.True(Result.New(true).IsSuccess);
            // The bool overload maps true to success and false to ResultCode.Error.
            Assert.Equal(ResultCode.Error, Result.New(false).Code);
        }

        [Fact]
        public void ParameterCollectionsAreBuiltJoinedAndListed()
        {
            // A collection can be built from a dictionary or from an array of key-value pairs.
            var edition = ParameterCollection.From(new Dictionary<string, string> { { "Edition", "Pro" } });
            var seats = ParameterCollection.From(new[] { new SerializeableKeyValue<string, string> { Key = "Seats", Value = "5" } });

            // The middle collection repeats the key with different case and value, which tests how
            // duplicates are handled when merging.
            var union = edition.Union(new ParameterCollection { { "EDITION", "Basic" } }).Union(seats);

            // Keys are looked up without regard to case.
            Assert.Equal("Pro", edition["edition"]);
            // An empty array gives null rather than an empty collection.
            Assert.Null(ParameterCollection.From(new SerializeableKeyValue<string, string>[0]));
            Assert.Single(edition);
            // A union with null gives back a collection equal to the original.
            Assert.Equal(edition, edition.Union(null));
            // On a duplicate key the first value wins: "Pro" is kept, "Basic" is dropped, "Seats"
            // is added, and the original order is kept.
            Assert.Equal(new[] { "Edition=Pro", "Seats=5" }, union.GetSerializableCollection().Select(pair => pair.Key + "=" + pair.Value));
        }

        [Fact]
        public void DatesAndTimeSpansAreParsedOrLeftEmpty()
        {
            // Each string property has a typed companion that parses it when read.
            var licence = new LicenseOverview
            {
                LicenseStartDateString = "2026-12-01T00:00:00Z",
                LicenseEndDateString = "not a date",
                TimeOnBillingStatusString = "P1DT2H"
            };
            // A date-only string and a free-text duration test the two formats the parsing accepts
            // and rejects.
            var registration = new RegistrationOverview { BillingStatusDateString = "2026-12-10", TimeOnBillingStatusString = "2 hours" };

            Assert.Equal(new DateTime(2026, 12, 1, 0, 0, 0, DateTimeKind.Utc), licence.LicenseStartDate.Value.ToUniversalTime());
            // A string that cannot be parsed yields null instead of throwing.
            Assert.Null(licence.LicenseEndDate);
            Assert.Null(licence.BillingStatusDate);
            Assert.Equal(new TimeSpan(1, 2, 0, 0), licence.TimeOnBillingStatus);
            Assert.Null(new LicenseOverview().TimeOnBillingStatus);
            // DateTime equality compares only ticks, so the Kind of the parsed date does not
            // affect this check.
            Assert.Equal(new DateTime(2026, 12, 10), registration.BillingStatusDate);
            Assert.Null(registration.TimeOnBillingStatus);
            Assert.Equal(new DateTime(2026, 12, 10, 14, 0, 0), new RegisterProductResponse { ServiceDateTimeString = "2026-12-10T14:00:00" }.ServiceDateTime);
            Assert.Null(new RegisterProductResponse { ServiceDateTimeString = "soon" }.ServiceDateTime);
        }

        [Fact]
        public void SignInRequestsCarryTheirFormBodiesAndHeaders()
        {
            var register = new RegisterProductRequest { Username = "ada", Password = "pw-1", ProductCode = "ONG", ClientId = "client-1" };

            // The password grant form puts the fields in the order username, password, client_id
            // and grant_type.
            Assert.Equal("username=ada&password=pw-1&client_id=client-1&grant_type=password",
                new AuthorizationRequest { Username = "ada", Password = "pw-1", ClientId = "client-1" }.RequestBody);
            Assert.Equal("refresh_token=rt-1&client_id=client-1&grant_type=refresh_token",
                new RefreshAuthorizationRequest { RefreshToken = "rt-1", ClientId = "client-1" }.RequestBody);
            // The credentials go in a Basic header as the UTF-8 bytes of "username:password",
            // base64-encoded.
            Assert.Equal("Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("ada:pw-1")), register.AuthorizationHeader);
            Assert.Null(register.XProductKeyAuthorizationHeader);
            Assert.Contains("\"ProductCode\":\"ONG\"", register.RequestBody);
            // Credentials travel only in the header; the JSON body carries the product code but
            // never the password.
            Assert.DoesNotContain("pw-1", register.RequestBody);
            // A key that is only whitespace counts as absent, so no product-key header is
            // produced.
            register.ProductKey = " ";
            Assert.Null(register.XProductKeyAuthorizationHeader);
            register.ProductKey = "KEY-1";
            Assert.Equal("KEY-1", register.XProductKeyAuthorizationHeader);
        }
    }
}
