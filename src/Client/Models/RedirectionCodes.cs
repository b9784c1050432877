/*
 * Redirection targets, each a string that equals its constant's name.
 */
namespace Galsatix.AccountsApi.Client.Models
{
    public static class RedirectionCodes
    {
        public const string ACCOUNT_SETTINGS = "ACCOUNT_SETTINGS";
        public const string MY_PRODUCTS = "MY_PRODUCTS";
    }
}
