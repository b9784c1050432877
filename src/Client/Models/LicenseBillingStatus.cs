/*
 * Billing states of a license, held in one byte, numbered 0 through 7.
 */
namespace Galsatix.AccountsApi.Client.Models
{
    public enum LicenseBillingStatus : byte
    {
        Undefined = 0,
        NotPaid = 1,
        Paid = 2,
        Suspended = 3,
        Cancelled = 4,
        OnOverage = 5,
        Refunded = 6,
        Upgraded = 7
    }
}
