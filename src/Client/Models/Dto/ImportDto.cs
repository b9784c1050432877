using System.Runtime.Serialization;
using Galsatix.AccountsApi.Client.Models.Dto;

namespace Galsatix.AccountsApi.Client.Models.Dto
{
    [DataContract]
    public class LicensesRequest : ObjectListRequestBase<License>
    { }

    [DataContract]
    public class LicensesResponse : ObjectListResponseBase<int>
    { }
}
