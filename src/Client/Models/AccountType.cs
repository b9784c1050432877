/*
 * Account kinds as bit flags; combined, all four give 15.
 */
using System;

namespace Galsatix.AccountsApi.Client.Models
{
    [Flags]
    public enum AccountType { Internal = 1, Enduser = 2, Reseller = 4, Distributor = 8 }
}
