/*
 * Trial modification codes for OneGuard products.
 */
namespace Galsatix.AccountsApi.Client.Models
{
    public static class ModificationCodes
    {
        // Trial modification codes
        public const string ONEGUARD_PATCHMANAGEMENT_TRIAL = "ONGPM_TRIAL30";
        public const string ONEGUARD_ANTIVIRUS_TRIAL = "ONGAV_TRIAL30";
        public const string ONEGUARD_ENDPOINTCONTROL_TRIAL = "ONGEC_TRIAL30";
    }
}
