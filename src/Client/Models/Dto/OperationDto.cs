/*
 * Adds serialized members to partial request and response classes for product registration,
 * authorization, sign-in, contact search, auto sign-in, purchase URLs and licenses, and defines
 * UrlType.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Galsatix.AccountsApi.Client.Models.Dto;

namespace Galsatix.AccountsApi.Client.Models.Dto
{
    public partial class RegisterProductRequest
    {
        /// <summary>
        /// The lifetime licenses that are needed by the product.
        /// </summary>
        [DataMember]
        public List<string> LicenseCodes { get; set; }
    }

    public partial class AuthorizationResponse
    {
        /// <summary>
        /// Non-nullable, so when the member is absent from the JSON it reads DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime ExpiresAt { get; set; }

        /// <summary>
        /// When absent from the JSON, it reads false.
        /// </summary>
        [DataMember]
        public Boolean NotAuthorizedForCurrentProduct { get; set; }

        [DataMember]
        public string AuthorizedProductCode { get; set; }

        /// <summary>
        /// Nullable, so an absent account id stays null instead of zero; the same holds for
        /// DistributorAccountId and ResellerAccountId.
        /// </summary>
        [DataMember]
        public int? AccountId { get; set; }

        [DataMember]
        public string AccountName { get; set; }

        [DataMember]
        public string FirstName { get; set; }

        [DataMember]
        public string LastName { get; set; }

        [DataMember]
        public string EmailAddress { get; set; }
        
        /// <summary>
        /// Kept as strings, unlike the numeric AccountId.
        /// </summary>
        [DataMember]
        public string BackOfficeAccountId { get; set; }

        [DataMember]
        public string BackOfficeContactId { get; set; }

        [DataMember]
        public string BackOfficeCustomerId { get; set; }

        [DataMember]
        public int? DistributorAccountId { get; set; }

        [DataMember]
        public int? ResellerAccountId { get; set; }
    }

    public partial class SignInProductRequest
    {
        /// <summary>
        /// Product code that identifies the product.
        /// </summary>
        [DataMember]
        public string ProductCode { get; set; }
    }

    public partial class SearchContactRequest
    {
        [DataMember]
        public string EmailAddress { get; set; }
    }

    public partial class SearchContactResponse
    {
        [DataMember]
        public Contact Contact { get; set; }
    }

    public partial class GetAutoSignInUrlRequest
    {
        [DataMember]
        public string RedirectionUrlCode { get; set; }

        [DataMember]
        public string LocalDirPath { get; set; }
    }

    public partial class GetPurchaseUrlResponse
    {
        /// <summary>
        /// Paired with UrlType, which tells whether the URL is the sales page or the self-service
        /// portal.
        /// </summary>
        [DataMember]
        public string Url { get; set; }

        [DataMember]
        public UrlType UrlType { get; set; }
    }

    /// <summary>
    /// Members take the implicit values SalesPage = 0 and SelfServicePortal = 1, which
    /// DataContractJsonSerializer writes as numbers.
    /// </summary>
    [DataContract]
    public enum UrlType { [EnumMember] SalesPage, [EnumMember] SelfServicePortal }

    public partial class VerifyFreeLicenseUpgradeResponse
    {
        /// <summary>
        /// Indicates whether the specified key is allowed for a license upgrade
        /// </summary>
        [DataMember]
        public bool UpgradeAllowed { get; set; }
    }

    public partial class SearchLicenseResponse
    {
        /// <summary>
        /// Null when the response JSON carries no License member, since nothing else creates it.
        /// </summary>
        [DataMember]
        public License License { get; set; }
    }

    public partial class SetLicensePropertiesRequest
    {
        /// <summary>
        /// Product key that uniquely identifies the license.
        /// </summary>
        [DataMember]
        public string ProductKey { get; set; }

        /// <summary>
        /// Name of the license
        /// </summary>
        [DataMember]
        public String Name { get; set; }

        /// <summary>
        /// Notes about the license
        /// </summary>
        [DataMember]
        public string Notes { get; set; }
        
        /// <summary>
        /// Seat count of the license
        /// </summary>
        [DataMember]
        public int? SeatCount { get; set; }
    }
}
