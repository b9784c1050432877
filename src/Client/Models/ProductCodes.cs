/*
 * Top-level product codes. ONEGUARD and ONECONNECT are the prefixes of the codes in the
 * per-product classes.
 */
namespace Galsatix.AccountsApi.Client.Models
{
    public static class ProductCodes
    {
        public const string ONEGUARD = "ONG";
        public const string ONECONNECT = "ONM";
        public const string LANGUARD = "LANSS";
        public const string MAILESSENTIALS = "ME";
        public const string KCL = "KCL";
    }
}
