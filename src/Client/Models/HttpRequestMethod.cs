/*
 * Holds only the HTTP POST method name, as a string constant.
 */
namespace Galsatix.AccountsApi.Client.Models
{
    internal static class HttpRequestMethod
    {
        public const string POST = "POST";
    }
}
