/*
 * Billing state of a registration, held in one byte and numbered 0 through 10, where 0 means
 * Undefined.
 */
namespace Galsatix.AccountsApi.Client.Models
{
    public enum RegistrationBillingStatus : byte
    {
        Undefined = 0,
        Trial = 1,
        ExtendedTrial = 2,
        Beta = 3,
        Free = 4,
        NotForResale = 5,
        Disabled = 6,
        Licensed = 7,
        Refunded = 8,
        Suspended = 9,
        Cancelled = 10
    }
}
