/*
 * Adds filter members to the export requests and result members to the export responses; the
 * status query returns per-record lists of accounts and licenses.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Galsatix.AccountsApi.Client.Models.Dto;

namespace Galsatix.AccountsApi.Client.Models.Dto
{
    public partial class ExportAccountsAsyncRequest
    {
        public ExportAccountsAsyncRequest()
        {
            // Enduser | Reseller | Distributor = 2 + 4 + 8 = 14, so Internal accounts are left out
            // unless added; the value is serialized as the number 14.
            IncludeAccountTypes = Models.AccountType.Enduser | Models.AccountType.Reseller | Models.AccountType.Distributor;
            // Sets the upper bound one day past the current UTC time, while MinimumCreatedOn stays
            // null; these defaults apply only to objects built in code.
            MaximumCreatedOn = DateTime.UtcNow.AddDays(1);
        }

        [DataMember]
        public DateTime? MinimumCreatedOn { get; set; }

        [DataMember]
        public DateTime? MaximumCreatedOn { get; set; }

        [DataMember]
        public AccountType IncludeAccountTypes { get; set; }
    }

    public partial class ExportAccountsAsyncResponse
    { 
        [DataMember]
        public string ResourcePath { get; set; }

        [DataMember]
        public DateTime Timestamp { get; set; }
    }

    public partial class ExportLicensesAsyncRequest
    {
        [DataMember]
        public DateTime? MinimumCreatedOn { get; set; }

        [DataMember]
        public DateTime? MaximumCreatedOn { get; set; }

        [DataMember]
        public bool IncludeLicenseKeys { get; set; }
    }

    public partial class ExportLicensesAsyncResponse
    {
        [DataMember]
        public string ResourcePath { get; set; }

        [DataMember]
        public DateTime Timestamp { get; set; }
    }

    public partial class ExportStatusRequest
    {
        [DataMember]
        public DateTime? StatusOnAfterDateTime { get; set; }
    }

    public partial class ExportStatusResponse
    {
        /// <summary>
        /// Null when the JSON carries no Accounts member, since no constructor creates the list;
        /// the same holds for Licenses.
        /// </summary>
        [DataMember]
        public IList<ExportAccount> Accounts { get; set; }

        [DataMember]
        public IList<ExportLicense> Licenses { get; set; }
    }

}
