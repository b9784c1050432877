/*
 * Runs a shared test server for an xUnit collection: xUnit calls InitializeAsync once to start it
 * with one account using the constant credentials, and DisposeAsync to stop it. Tests build
 * clients aimed at the server's URL, and SignedInAsync signs one in, failing the test on an
 * unsuccessful result. NewAccountAsync signs in as the first account, registers a new account,
 * then signs in as it.
 */
using System;
using System.Threading.Tasks;
using Galsatix.AccountsApi.Client;
using Galsatix.AccountsApi.Client.Helpers;
using Galsatix.AccountsApi.Client.Models;
using Galsatix.AccountsApi.Client.Models.Dto;
using Galsatix.AccountsApi.StandIn;
using Xunit;

namespace Galsatix.AccountsApi.Client.Tests
{
    /// <summary>
    /// Starts the Accounts API stand-in in-process on a free port, with one first account.
    /// </summary>
    public sealed class StandInFixture : IAsyncLifetime
    {
        /// <summary>
        /// Every registration built here reuses Password, so new accounts sign in with it too.
        /// </summary>
        public const string Email = "first@example.com";
        public const string Password = "Secret-1";
        public const string ClientId = "client-1";
        public const string ProductCode = ProductCodes.ONEGUARD;

        /// <summary>
        /// Null until InitializeAsync runs, so NewClient works only after xUnit has initialized the
        /// fixture.
        /// </summary>
        public StandInServer Server { get; private set; }

        public async Task InitializeAsync()
        {
            Server = await StandInServer.StartAsync(Email, Password);
        }

        public async Task DisposeAsync()
        {
            await Server.DisposeAsync();
        }

        public AccountsApiClient NewClient(string token = null)
        {
            // Each call builds a fresh client, so clients never share a token.
            return new AccountsApiClient(ClientId, ProductCode, token, new TestConfiguration(Server.Url, "/auth/token"));
        }

        public async Task<AccountsApiClient> SignedInAsync(string email = Email, string password = Password)
        {
            var client = NewClient();
            var authorization = await client.AuthorizeAsync(email, password);
            Assert.True(authorization.Result.IsSuccess, authorization.Result.ToString());
            // Stores the token on the client so its later calls are authorized.
            client.AuthorizationToken = authorization.AuthorizationToken;
            return client;
        }

        /// <summary>
        /// Registers a new account through the first account's token and signs in to it.
        /// </summary>
        public async Task<(AccountsApiClient Client, string Email, int AccountId)> NewAccountAsync(string city = "Berlin")
        {
            // The "N" format gives 32 hex digits with no hyphens, so each email is unique on the
            // shared server.
            var email = $"{Guid.NewGuid():N}@example.com";
            var admin = await SignedInAsync();
            var created = await admin.CreateRegistrationAsync(NewRegistration(admin.AuthorizationToken, email, city));
            Assert.True(created.Result.IsSuccess, created.Result.ToString());
            // Reading .Value throws if the successful result carries no account id.
            return (await SignedInAsync(email, Password), email, created.AccountId.Value);
        }

        public static CreateRegistrationRequest NewRegistration(string token, string email, string city = "Berlin")
        {
            return new CreateRegistrationRequest
            {
                AuthorizationToken = token,
                CompanyName = "Analytical Engines Ltd",
                RegistrationTemplateCode = RegistrationTemplateCodes.ONEGUARD_V1,
                Contact = new Contact
                {
                    EmailAddress = email,
                    FirstName = "Ada",
                    LastName = "Lovelace",
                    City = city,
                    CountryIso2 = "DE",
                    UserIdentity = new UserIdentity { Password = Password }
                }
            };
        }
    }

    /// <summary>
    /// Tests marked [Collection("StandIn")] share one fixture and one server, and xUnit does not
    /// run them in parallel.
    /// </summary>
    [CollectionDefinition("StandIn")]
    public class StandInCollection : ICollectionFixture<StandInFixture> { }
}
