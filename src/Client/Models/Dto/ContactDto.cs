/*
 * Request and response contracts for signing in, password reset and contact search. Each request's
 * Valid check adds its own required-field tests to the base rule from ResourceBaseRequest. The
 * product sign-in pair inherits the credentials and validity rule of the user authentication pair,
 * and its response adds a Registration.
 */
using System;
using System.Runtime.Serialization;
using Galsatix.AccountsApi.Client.Models;

namespace Galsatix.AccountsApi.Client.Models.Dto
{
    [DataContract]
    public class AuthenticateUserRequest:ResourceBaseRequest
    {
        [DataMember(IsRequired = true)]
        public string Username { get; set; }
        [DataMember(IsRequired = true)]
        public string Password { get; set; }

        /// <summary>
        /// True only when the base check passes and both credentials hold non-whitespace text, so a
        /// password of three spaces fails.
        /// </summary>
        public override bool Valid
        {
            get
            {
                return base.Valid && !String.IsNullOrWhiteSpace(Username) &&
                       !String.IsNullOrWhiteSpace(Password);
            }
        }
    }
    [DataContract]
    public class AuthenticateUserResponse : ResourceBaseResponse
    {
        [DataMember]
        public ContactAccount Contact { get; set; }
        [DataMember]
        public string ImpersonationToken { get; set; }
    }

    [DataContract]
    public partial class SignInProductRequest : AuthenticateUserRequest
    {}
    [DataContract]
    public class SignInProductResponse : AuthenticateUserResponse
    {
        [DataMember]
        public Registration Registration { get; set; }
    }

    [DataContract]
    public class SendPasswordResetCodeRequest : ResourceBaseRequest
    {
        /// <summary>
        /// Sent and read under the wire name Email, not EmailAddress.
        /// </summary>
        [DataMember(IsRequired = true, Name = "Email")] public string EmailAddress { get; set; }

        public override bool Valid
        {
            get { return base.Valid && String.IsNullOrWhiteSpace(EmailAddress) == false; }
        }
    }
    [DataContract]
    public class SendPasswordResetCodeResponse : ResourceBaseResponse
    {
        
    }

    [DataContract]
    public class ResetPasswordRequest : ResourceBaseRequest
    {
        [DataMember(IsRequired = true)]
        public string Username { get; set; }

        [DataMember(IsRequired = true)] public int ContactId { get; set; }

        [DataMember(IsRequired = true)] public string NewPassword { get; set; }

        /// <summary>
        /// Has no DataMember attribute, so it is not serialized and only takes part in the Valid
        /// check on the side that set it.
        /// </summary>
        public string ConfirmPassword { get; set; }
        
        [DataMember(IsRequired = true)]
        public string ResetCode { get; set; }

        public override bool Valid
        {
            get
            {
                // NewPassword is tested for whitespace before Equals is called on it, so a null
                // NewPassword short-circuits to false instead of throwing. Equals is ordinal and
                // case-sensitive, so "Secret1" and "secret1" fail.
                return base.Valid 
                    && String.IsNullOrWhiteSpace(Username) == false
                    && String.IsNullOrWhiteSpace(NewPassword) == false
                    && String.IsNullOrWhiteSpace(ConfirmPassword) == false
                    && NewPassword.Equals(ConfirmPassword) 
                    && String.IsNullOrWhiteSpace(ResetCode) == false;
            }
        }
    }
    [DataContract]
    public class ResetPasswordResponse : ResourceBaseResponse
    {}

    [DataContract()]
    public partial class SearchContactRequest : ResourceBaseRequest
    {

        /// <summary>
        /// Starts every search with a default PagingOption, which is page 1 of 10 rows sorted
        /// ascending, so callers need only set filters.
        /// </summary>
        public SearchContactRequest()
        {
            PagingOption = new PagingOption();
        }
        [DataMember()]
        public string Email { get; set; }

        [DataMember()]
        public string FirstName { get; set; }

        [DataMember()]
        public string LastName { get; set; }

        [DataMember()]
        public string CompanyName { get; set; }

        [DataMember()]
        public long? KeysOnlineCustomerId { get; set; }

        [DataMember()]
        public string MultiCriteria { get; set; }


        [DataMember()]
        public PagingOption PagingOption { get; set; }
    }
}
