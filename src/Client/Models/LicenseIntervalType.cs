/*
 * Length unit of a license interval, where 0 means Undefined.
 */
namespace Galsatix.AccountsApi.Client.Models
{
    public enum LicenseIntervalType
    {
        Undefined = 0,
        Day = 1,
        Month = 2,
        Year = 3
    }
}
