/*
 * Subscription lifecycle state in one byte. The default value, 0, is Trial.
 */
namespace Galsatix.AccountsApi.Client.Models
{
    public enum SubscriptionStatus : byte
    {
        Trial = 0x00,
        Active = 0x01,
        Pending = 0x02,
        Expired = 0x03,
        Cancelled = 0x04,
        Upgraded = 0x05,
        Suspended = 0x06
    }
}
