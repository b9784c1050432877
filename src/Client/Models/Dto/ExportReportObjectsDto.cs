using System;
using System.Runtime.Serialization;
using Galsatix.AccountsApi.Client.Models.Dto;

namespace Galsatix.AccountsApi.Client.Models.Dto
{
    /// <summary>
    /// One row of ExportStatusResponse.Accounts. ReportAccountId is never null, but the
    /// product-side ids and dates may be.
    /// </summary>
    [DataContract]
    public class ExportAccount
    {
        /// <summary>
        /// The reporting system's unique identifier for the account record.
        /// </summary>
        [DataMember]
        public int ReportAccountId { get; set; }

        /// <summary>
        /// The product's unique identifier for the account record. Usually the AccountID.
        /// </summary>
        [DataMember]
        public int? AccountId { get; set; }

        /// <summary>
        /// The status code from the most recent report idnetifier.
        /// </summary>
        [DataMember]
        public int? StatusCode { get; set; }

        /// <summary>
        /// The status message from the most recent report identifier.
        /// </summary>
        [DataMember]
        public string StatusMessage { get; set; }

        /// <summary>
        /// The status of the report.
        ///     Waiting = 0
        ///     Running = 1
        ///     CompletedSuccess = 2
        ///     CompletedWithWarnings = 4
        ///     CompletedWithErrors = 8
        /// </summary>
        [DataMember]
        public ExportStatus Status { get; set; }

        /// <summary>
        /// The date that the report record was submitted as a queue item to be processed.
        /// </summary>
        [DataMember]
        public DateTime? QueuedOn { get; set; }

        /// <summary>
        /// The date that the report record was generated.
        /// </summary>
        [DataMember]
        public DateTime? ReportedOn { get; set; }

        /// <summary>
        /// Path to the file that can be downloaded once the report is complete.
        /// </summary>
        [DataMember]
        public string ResourcePath { get; set; }
    }

    /// <summary>
    /// One row of ExportStatusResponse.Licenses. ReportLicenseId is never null, while AccountId,
    /// LicenseId, status details and dates may be absent.
    /// </summary>
    [DataContract]
    public class ExportLicense
    {
        /// <summary>
        /// The reporting system's unique identifier for the account record.
        /// </summary>
        [DataMember]
        public int ReportLicenseId { get; set; }

        /// <summary>
        /// The product's unique identifier for the account record. Usually the AccountID.
        /// </summary>
        [DataMember]
        public int? AccountId { get; set; }

        /// <summary>
        /// The product's unique identifier for the license record.
        /// </summary>
        [DataMember]
        public int? LicenseId { get; set; }

        /// <summary>
        /// The status code from the most recent report idnetifier.
        /// </summary>
        [DataMember]
        public int? StatusCode { get; set; }

        /// <summary>
        /// The status message from the most recent report identifier.
        /// </summary>
        [DataMember]
        public string StatusMessage { get; set; }

        /// <summary>
        /// The status of the report.
        ///     Waiting = 0
        ///     Running = 1
        ///     CompletedSuccess = 2
        ///     CompletedWithWarnings = 4
        ///     CompletedWithErrors = 8
        /// </summary>
        [DataMember]
        public ExportStatus Status { get; set; }

        /// <summary>
        /// The date that the report record was submitted as a queue item to be processed.
        /// </summary>
        [DataMember]
        public DateTime? QueuedOn { get; set; }

        /// <summary>
        /// The date that the report record was generated.
        /// </summary>
        [DataMember]
        public DateTime? ReportedOn { get; set; }

        /// <summary>
        /// Path to the file that can be downloaded once the report is complete.
        /// </summary>
        [DataMember]
        public string ResourcePath { get; set; }
    }

    /// <summary>
    /// Values are written to JSON as numbers, so renumbering breaks the wire format. The powers of
    /// two do not make this a [Flags] enum.
    /// </summary>
    [DataContract]
    public enum ExportStatus 
    { 
        /// <summary>
        /// Waiting is 0, the default, so a record whose Status is missing from the JSON reads as
        /// Waiting.
        /// </summary>
        [EnumMember] Waiting = 0, 
        [EnumMember] Running = 1, 
        [EnumMember] CompletedSuccess = 2, 
        /// <summary>
        /// A completed report may still carry warnings or errors; only 2 means it finished cleanly.
        /// </summary>
        [EnumMember] CompletedWithWarnings = 4, 
        [EnumMember] CompletedWithErrors = 8
    }
}
