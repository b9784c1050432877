/*
 * Cart kinds as combinable bit flags, where Renew | Addon gives 0x03.
 */
using System;

namespace Galsatix.AccountsApi.Client.Models
{
    [Flags]
    public enum SubscriptionCartType
    {
        /// <summary>
        /// New is zero, so it is the value when no other flag is set.
        /// </summary>
        New             = 0x00,
        Renew           = 0x01,
        Addon           = 0x02,
        Base            = 0x04,
        Mirorio      = 0x08,
        Change          = 0x10
    }
}
