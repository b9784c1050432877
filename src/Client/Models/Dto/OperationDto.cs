using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Galsatix.AccountsApi.Client.Models.Dto;

namespace Galsatix.AccountsApi.Client.Models.Dto
{
    [DataContract]
    public class RegisterProductRequest : BaseRequest
    {
        /// <summary>
        /// Product code identifies the product being registered for authorization.
        /// </summary>
        [DataMember]
        public string ProductCode { get; set; }

        /// <summary>
        /// Username to identify the KeysOnline account of the user registering the product.
        /// </summary>
        [DataMember]
        public string Username { get; set; }

        /// <summary>
        /// Password to authenticate the KeysOnline account of the user registering the product.
        /// </summary>
        [DataMember]
        public string Password { get; set; }

        /// <summary>
        /// The identifier of the this particular product instance.
        /// </summary>
        [DataMember]
        public string ProductInstanceId { get; set; }

        /// <summary>
        /// The lifetime licenses that are needed by the product.
        /// </summary>
        [DataMember]
        public List<string> LicenseCodes { get; set; }
    
        public override bool Valid
        {
            get
            {
                bool licensesValid = true;
                if (LicenseCodes != null && LicenseCodes.Count > 0)
                    foreach (var code in LicenseCodes)
                    {
                        if (string.IsNullOrWhiteSpace(code))
                        {
                            licensesValid = false;
                            break;
                        }
                    }

                return  base.Valid &&
                        !string.IsNullOrWhiteSpace(ProductCode) &&
                        !string.IsNullOrWhiteSpace(Username) &&
                        !string.IsNullOrWhiteSpace(Password) &&
                        licensesValid;
            }
        }
    }

    [DataContract]
    public class RegisterProductResponse : BaseResponse {}

    [DataContract]
    public class AuthorizationRequest : BaseRequest
    {
        /// <summary>
        /// The username used to identify the user.
        /// </summary>
        [DataMember]
        public String Username { get; set; }
        /// <summary>
        /// The password used to authenticate the user.
        /// </summary>
        [DataMember]
        public String Password { get; set; }

        public override Boolean Valid
        {
            get
            {
                return base.Valid && !String.IsNullOrWhiteSpace(Username) && !String.IsNullOrWhiteSpace(Password);
            }
        }
    }

    [DataContract]
    public class AuthorizationResponse : BaseResponse
    {
        [DataMember]
        public string AuthorizationToken { get; set; }

        [DataMember]
        public DateTime ExpiresAt { get; set; }

        [DataMember]
        public string RefreshToken { get; set; }

        [DataMember]
        public Boolean NotAuthorizedForCurrentProduct { get; set; }

        [DataMember]
        public string AuthorizedProductCode { get; set; }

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

    [DataContract]
    public class RefreshAuthorizationRequest : BaseRequest
    {
        /// <summary>
        /// The refresh token given with the authorization response.
        /// </summary>
        [DataMember]
        public String RefreshToken { get; set; }

        public override Boolean Valid
        {
            get
            {
                return base.Valid && !String.IsNullOrWhiteSpace(RefreshToken);
            }
        }
    }

    [DataContract]
    public class RefreshAuthorizationResponse : BaseResponse
    {
        [DataMember]
        public String AuthorizationToken { get; set; }

        [DataMember]
        public DateTime ExpiresAt { get; set; }

        [DataMember]
        public String RefreshToken { get; set; }
    }

    [DataContract]
    public class AuthenticateUserRequest : BaseRequest
    {
        /// <summary>
        /// Username of the user account.
        /// </summary>
        [DataMember]
        public String Username { get; set; }
        /// <summary>
        /// Password of the user account.
        /// </summary>
        [DataMember]
        public String Password { get; set; }

        public override Boolean Valid
        {
            get
            {
                return base.Valid && !String.IsNullOrWhiteSpace(Username) && !String.IsNullOrWhiteSpace(Password);
            }
        }
    }

    [DataContract]
    public class AuthenticateUserResponse : BaseResponse
    {
    }

    [DataContract]
    public class SignInProductRequest : BaseRequest
    {
        /// <summary>
        /// Username of the user account.
        /// </summary>
        [DataMember]
        public String Username { get; set; }
        /// <summary>
        /// Password of the user account.
        /// </summary>
        [DataMember]
        public String Password { get; set; }
        /// <summary>
        /// Product code that identifies the product.
        /// </summary>
        [DataMember]
        public string ProductCode { get; set; }

        public override Boolean Valid
        {
            get
            {
                return base.Valid && !String.IsNullOrWhiteSpace(Username) && !String.IsNullOrWhiteSpace(Password);
            }
        }
    }

    [DataContract]
    public class SignInProductResponse : BaseResponse { }

    [DataContract]
    public class SearchContactRequest : ResourceBaseRequest
    {
        [DataMember]
        public string EmailAddress { get; set; }
    }

    [DataContract]
    public class SearchContactResponse : BaseResponse 
    {
        [DataMember]
        public Contact Contact { get; set; }
    }

    [DataContract]
    public class SendPasswordResetCodeRequest : BaseRequest
    {
        [DataMember]
        public String EmailAddress { get; set; }

        public override Boolean Valid
        {
            get
            {
                return base.Valid && !string.IsNullOrWhiteSpace(EmailAddress);
            }
        }
    }

    [DataContract]
    public class SendPasswordResetCodeResponse : BaseResponse { }

    [DataContract]
    public class GetAutoSignInUrlRequest : ResourceBaseRequest
    {
        [DataMember]
        public string RedirectionUrlCode { get; set; }

        [DataMember]
        public string LocalDirPath { get; set; }

        public override bool Valid
        {
            get
            {
                return base.Valid && !string.IsNullOrWhiteSpace(RedirectionUrlCode) && !string.IsNullOrWhiteSpace(LocalDirPath);
            }
        }
    }

    [DataContract]
    public class GetAutoSignInUrlResponse : BaseResponse
    {
        [DataMember(IsRequired=true)]
        public string Url { get; set; }
    }

    [DataContract]
    public class GetPurchaseUrlRequest : BaseRequest { }

    [DataContract]
    public class GetPurchaseUrlResponse : BaseResponse
    {
        [DataMember]
        public string Url { get; set; }

        [DataMember]
        public UrlType UrlType { get; set; }
    }

    [DataContract]
    public enum UrlType { SalesPage, SelfServicePortal }

    [DataContract]
    public class FreeLicenseUpgradeRequest : BaseRequest
    {
        /// <summary>
        /// For the initial license upgrade, this can be a registered License produt key or a Personal key.
        /// For a subsequent upgrade, only a registered License produt key can be sent.
        /// </summary>
        [DataMember]
        public string ProductKey { get; set; }

        public override bool Valid
        {
            get
            {
                return base.Valid && ProductKey != null;
            }
        }
    }

    [DataContract]
    public class FreeLicenseUpgradeResponse : BaseResponse { }

    [DataContract]
    public class VerifyFreeLicenseUpgradeRequest : BaseRequest
    {
        /// <summary>
        /// For the initial license upgrade, this can be a registered License produt key or a Personal key.
        /// For a subsequent upgrade, only a registered License produt key can be sent.
        /// </summary>
        [DataMember]
        public string ProductKey { get; set; }

        public override bool Valid
        {
            get
            {
                return base.Valid && ProductKey != null;
            }
        }
    }

    [DataContract]
    public class VerifyFreeLicenseUpgradeResponse : BaseResponse 
    {
        /// <summary>
        /// Indicates whether the specified key is allowed for a license upgrade
        /// </summary>
        [DataMember]
        public bool UpgradeAllowed { get; set; }
    }

    [DataContract]
    public class SearchLicenseRequest : BaseRequest
    {
        /// <summary>
        /// Product key that uniquely identifies the license.
        /// </summary>
        [DataMember]
        public string ProductKey { get; set; }

        public override bool Valid
        {
            get
            {
                return base.Valid && !string.IsNullOrWhiteSpace(ProductKey);
            }
        }
    }

    [DataContract]
    public class SearchLicenseResponse : BaseResponse 
    {
        [DataMember]
        public License License { get; set; }
    }

    [DataContract]
    public class InsertProductKeyRequest : BaseRequest
    {
        /// <summary>
        /// Product key that can be used to uniquely identify the license.
        /// </summary>
        [DataMember]
        public string ProductKey { get; set; }
        
        /// <summary>
        /// Identifier of the License that the product key will be assoicated with.
        /// </summary>
        [DataMember]
        public int LicenseId { get; set; }

        public override bool Valid
        {
            get
            {
                return base.Valid && !string.IsNullOrWhiteSpace(ProductKey) && LicenseId > 0;
            }
        }
    }

    [DataContract]
    public class InsertProductKeyResponse : BaseResponse { }

    [DataContract]
    public class SetLicensePropertiesRequest : BaseRequest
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

        public override bool Valid
        {
            get
            {
                return base.Valid && !String.IsNullOrWhiteSpace(ProductKey) 
                                  && !String.IsNullOrWhiteSpace(Name)
                                  && (!SeatCount.HasValue || SeatCount >= 0);
            }
        }
    }

    [DataContract]
    public class SetLicensePropertiesResponse : BaseResponse { }
}
