/*
 * Role of an item within a product subscription, stored in a byte, where 0 means Undefined.
 */
namespace Galsatix.AccountsApi.Client.Models
{
    public enum ProductSubscriptionItemType : byte
    {
        Undefined = 0,
        Master = 1,
        Main = 2,
        ExclusiveMain = 3,
        Addon = 4,
        ServiceActivation = 5,
        ResellerDiscount = 6,
        DistributorDiscount = 7
    }
}
