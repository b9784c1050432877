/*
 * Contact roles stored in a byte, each value a separate bit.
 */
namespace Galsatix.AccountsApi.Client.Models
{
    public enum ContactType : byte
    {
        /// <summary>
        /// Bits can combine: Billing | Technical gives 0x05.
        /// </summary>
        Billing = 0x01,
        Renewals = 0x02,
        Technical = 0x04,
        Marketing = 0x08,
        Administrative = 0x10,
    }
}
