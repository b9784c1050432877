/*
 * Sort order. The default value, 0, is Ascending.
 */
namespace Galsatix.AccountsApi.Client.Models
{
    public enum SortDirection 
    {
        Ascending = 0,
        Descending = 1
    }
}
