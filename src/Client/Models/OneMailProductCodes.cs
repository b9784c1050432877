/*
 * Product codes for the OneConnect services, each beginning with the ProductCodes.ONECONNECT
 * prefix "ONM".
 */
namespace Galsatix.AccountsApi.Client.Models
{
    public static class OneMailProductCodes
    {
        public const string ONECONNECT_CONTINUITY = "ONMCON";
        public const string ONECONNECT_SECURITY = "ONMSEC";
        public const string ONECONNECT_ARCHIVE = "ONMARC";
    }
}
