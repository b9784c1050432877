/*
 * Billing period in one byte. The default value, 0, is Monthly.
 */
namespace Galsatix.AccountsApi.Client.Models
{
    public enum SubscriptionBillingPeriod : byte
    {
        Monthly = 0,
        Yearly = 1
    }
}
