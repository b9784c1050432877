/*
 * Kind of change recorded on a subscription, numbered 0 through 9.
 */
namespace Galsatix.AccountsApi.Client.Models
{
    public enum SubscriptionChangeType
    {
        /// <summary>
        /// Undefined is -1, so the default value 0 is Purchased, not Undefined.
        /// </summary>
        Undefined = -1,
        Purchased = 0x00,
        PaymentReceived = 0x01,
        Cancelled = 0x02,
        PlanChanged = 0x03,
        AddonNew = 0x04,
        AddonRemoved = 0x05,
        Suspended = 0x06,
        Disabled = 0x07,
        Extended = 0x08,
        Manual = 0x09
    }
}
