/*
 * Kind of subscription amendment. The default value, 0, is Add.
 */
namespace Galsatix.AccountsApi.Client.Models
{
    public enum SubscriptionAmendmentType
    {
        Add = 0x00,
        Remove = 0x01,
        Update = 0x02
    }
}
