/*
 * Purchase channel in one byte, where 0 means Undefined.
 */
namespace Galsatix.AccountsApi.Client.Models
{
    public enum SubscriptionCartPurchaseMode : byte
    {
        Undefined = 0,
        Direct = 1,
        Partner = 2
    }
}
