/*
 * Product codes for the OneGuard editions, each beginning with the ProductCodes.ONEGUARD prefix
 * "ONG".
 */
namespace Galsatix.AccountsApi.Client.Models
{
    public static class OneGuardProductCodes
    {
        public const string ONEGUARD_PATCHMANAGEMENT = "ONGPM";
        public const string ONEGUARD_ENDPOINTCONTROL = "ONGEC";
        public const string ONEGUARD_ANTIVIRUS = "ONGAV";
        /// <summary>
        /// The server and workstation codes are ONEGUARD_ANTIVIRUS with a suffix added.
        /// </summary>
        public const string ONEGUARD_ANTIVIRUS_SERVER = "ONGAV-SRV";
        public const string ONEGUARD_ANTIVIRUS_WORKSTATION = "ONGAV-WKS";
    }
}
