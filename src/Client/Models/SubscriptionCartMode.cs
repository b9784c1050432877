/*
 * Cart mode in one byte, where 0 means Undefined.
 */
namespace Galsatix.AccountsApi.Client.Models
{
    public enum SubscriptionCartMode : byte
    {
        Undefined = 0,
        Purchase = 1,
        Quote = 2
    }
}
