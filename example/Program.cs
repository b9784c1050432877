/*
 * Signs in with the email and password from the command line, keeps the returned token on the
 * client, reads the signed-in contact and posts one event. It stops at the first call whose result
 * fails. The exit code is 2 for a wrong argument count, 1 for a failed call and 0 when all three
 * calls succeed.
 */
using System;
using System.Threading.Tasks;
using Galsatix.AccountsApi.Client;
using Galsatix.AccountsApi.Client.Helpers;
using Galsatix.AccountsApi.Client.Models;
using Galsatix.AccountsApi.Client.Models.Dto;

namespace Galsatix.AccountsApi.Example
{
    /// <summary>
    /// Signs in to the Accounts API service at the URL given, reads the signed-in contact and posts one event.
    /// dotnet run --project example -- https://localhost:5443 first@example.com Secret-1
    /// </summary>
    public static class Program
    {
        public static async Task<int> Main(string[] args)
        {
            if (args.Length != 3)
            {
                Console.Error.WriteLine("usage: SERVICE-URL EMAIL PASSWORD");
                return 2;
            }

            // The client is built from the service URL in args[0] and the token path
            // "/auth/token".
            var client = new AccountsApiClient("example-client", ProductCodes.ONEGUARD,
                configuration: new TestConfiguration(args[0], "/auth/token"));

            var authorization = await client.AuthorizeAsync(args[1], args[2]);
            if (!Succeeded("AuthorizeAsync", authorization.Result))
                return 1;
            // This runs only after a successful authorization and comes before the contact and
            // event calls.
            client.AuthorizationToken = authorization.AuthorizationToken;

            var current = await client.GetCurrentContactAsync();
            if (!Succeeded("GetCurrentContactAsync", current.Result))
                return 1;
            // Trim removes the joining space when a name part is empty; with both parts empty the
            // name is "", so only "<email>" is printed.
            var name = $"{current.Contact.FirstName} {current.Contact.LastName}".Trim();
            Console.WriteLine($"Signed in as {(name.Length > 0 ? name + " " : "")}<{current.Contact.EmailAddress}>");

            var posted = await client.PostSingleEventAsync(new Event
            {
                ProductInstanceId = Environment.MachineName,
                ClientId = client.ClientId,
                EventDate = DateTime.UtcNow,
                EventParameters = { { "Action", "ExampleRun" } }
            });
            return Succeeded("PostSingleEventAsync", posted.Result) ? 0 : 1;
        }

        private static bool Succeeded(string call, Result result)
        {
            // Every result is logged, whether it succeeded or failed, and a null message prints as
            // "(none)".
            Console.WriteLine($"{call}: code {result.Code}, message {result.Message ?? "(none)"}");
            return result.IsSuccess;
        }
    }
}
