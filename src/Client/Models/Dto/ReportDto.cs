using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Galsatix.AccountsApi.Client.Models.Dto;

namespace Galsatix.AccountsApi.Client.Models.Dto
{
    [DataContract]
    public class ExportAccountsAsyncRequest : BaseRequest
    {
        public ExportAccountsAsyncRequest()
        {
            IncludeAccountTypes = AccountType.Enduser | AccountType.Reseller | AccountType.Distributor;
            MaximumCreatedOn = DateTime.UtcNow.AddDays(1);
        }

        [DataMember]
        public DateTime? MinimumCreatedOn { get; set; }

        [DataMember]
        public DateTime? MaximumCreatedOn { get; set; }

        [DataMember]
        public AccountType IncludeAccountTypes { get; set; }

        public override bool Valid
        {
            get
            {
                return base.Valid && IncludeAccountTypes != 0;
            }
        }
    }

    [DataContract]
    public class ExportAccountsAsyncResponse : ResourceBaseResponse 
    { 
        [DataMember]
        public string ResourcePath { get; set; }

        [DataMember]
        public DateTime Timestamp { get; set; }
    }

    [DataContract]
    public class ExportLicensesAsyncRequest : BaseRequest
    {
        [DataMember]
        public DateTime? MinimumCreatedOn { get; set; }

        [DataMember]
        public DateTime? MaximumCreatedOn { get; set; }

        [DataMember]
        public bool IncludeLicenseKeys { get; set; }
    }

    [DataContract]
    public class ExportLicensesAsyncResponse : ResourceBaseResponse
    {
        [DataMember]
        public string ResourcePath { get; set; }

        [DataMember]
        public DateTime Timestamp { get; set; }
    }

    [DataContract]
    public class ExportStatusRequest : ResourceBaseRequest
    {
        [DataMember]
        public DateTime? StatusOnAfterDateTime { get; set; }
    }

    [DataContract]
    public class ExportStatusResponse : ResourceBaseResponse
    {
        [DataMember]
        public IList<ExportAccount> Accounts { get; set; }

        [DataMember]
        public IList<ExportLicense> Licenses { get; set; }
    }

}
