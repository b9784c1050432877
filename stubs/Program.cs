// Stand-in of the Galsatix Accounts API service (see StandInServer.cs): the command-line start.
// dotnet run --project stubs -- --email user@example.com --password secret [--port 5443]
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.Configuration;

namespace Galsatix.AccountsApi.StandIn
{
    public static class Program
    {
        public static async Task<int> Main(string[] args)
        {
            var settings = new ConfigurationBuilder().AddCommandLine(args).Build();
            if (string.IsNullOrWhiteSpace(settings["email"]) || string.IsNullOrWhiteSpace(settings["password"]))
            {
                Console.Error.WriteLine("usage: --email ADDRESS --password PASSWORD [--port PORT]");
                return 2;
            }

            await using (var server = await StandInServer.StartAsync(settings["email"], settings["password"], int.Parse(settings["port"] ?? "0")))
            {
                Console.WriteLine($"Accounts API stand-in listening on {server.Url} (first account: {settings["email"]}); Ctrl+C stops it.");
                await server.WaitForShutdownAsync();
            }
            return 0;
        }
    }
}
