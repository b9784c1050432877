/*
 * Holds the JSON and form-encoded media types as HTTP Content-Type strings.
 */
namespace Galsatix.AccountsApi.Client.Models
{
    internal static class HttpContentTypes
    {
        public const string JSON = "application/json";

        public const string FormEncoded = "application/x-www-form-urlencoded";
    }
}
