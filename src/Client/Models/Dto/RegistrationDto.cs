using System;
using System.Runtime.Serialization;
using Galsatix.AccountsApi.Client.Models.Dto;

namespace Galsatix.AccountsApi.Client.Models.Dto
{
    /// <summary>
    /// The constructor fills in Contact and Options so nested fields can be set directly.
    /// Deserialized instances skip this.
    /// </summary>
    [DataContract]
    public class CreateRegistrationRequest : ResourceBaseRequest
    {
        /// <summary>
        /// Instantiates a new instance of the CreateRegistrationRequest object.
        /// </summary>
        public CreateRegistrationRequest()
        {
            Contact = new Contact();
            // Options starts with both of its flags set to true.
            Options = new CreateRegistrationOptions();
        }

        /// <summary>
        ///  Organization name
        /// </summary>
        [DataMember]
        public string CompanyName { get; set; }

        /// <summary>
        /// Organization VAT number
        /// </summary>
        [DataMember]
        public string VatNumber { get; set; }

        /// <summary>
        /// Contact information
        /// </summary>
        [DataMember(IsRequired = true)]
        public Contact Contact { get; set; }

        /// <summary>
        /// Registration template code that the resource will be registered with.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string RegistrationTemplateCode { get; set; }

        /// <summary>
        /// Registration options 
        /// </summary>
        [DataMember]
        public CreateRegistrationOptions Options { get; set; }

        /// <summary>
        /// Unique identifier for the account who has distributed the product.  Required when the product is not reseller.
        /// </summary>
        [DataMember]
        public int? DistributorAccountId { get; set; }

        /// <summary>
        /// Unique identifier for account for from which the purchase occurred.  Required when the product is not reseller.
        /// </summary>
        [DataMember]
        public int? ResellerAccountId { get; set; }

        /// <summary>
        /// Unique identifier for the product instance being registered.
        /// </summary>
        [DataMember]
        public string ProductInstanceId { get; set; }

        /// <summary>
        /// Additional paramters passed to process start
        /// </summary>
        [DataMember]
        public ParameterCollection AdditionalParameters { get; set; }

        /// <summary>
        /// List of query string parameters for process start
        /// </summary>
        [DataMember]
        public ParameterCollection QueryStringParameters { get; set; }

        /// <summary>
        /// List of cookie parameters for process start
        /// </summary>
        [DataMember]
        public ParameterCollection CookieParameters { get; set; }

        /// <summary>
        /// Flag that indicates if this registration is for resellers.
        /// </summary>
        [DataMember]
        public bool IsReseller { get; set; }

        /// <summary>
        /// Requires a non-blank email, CountryIso2 and template code, plus a UserIdentity with a
        /// non-blank password. CompanyName, VatNumber and the account ids are not checked.
        /// </summary>
        public override bool Valid
        {
            get
            {
                // Contact is checked for null even though the constructor sets it, because a
                // caller may replace it with null.
                return base.Valid &&
                        Contact != null &&
                        !string.IsNullOrWhiteSpace(Contact.EmailAddress) &&
                        !string.IsNullOrWhiteSpace(Contact.CountryIso2) &&
                        !string.IsNullOrWhiteSpace(RegistrationTemplateCode) &&
                        Contact.UserIdentity != null &&
                        !string.IsNullOrWhiteSpace(Contact.UserIdentity.Password);
            }
        }
    }

    /// <summary>
    /// Carries only the base response fields, including AccountId.
    /// </summary>
    [DataContract]
    public class CreateRegistrationResponse : ResourceBaseResponse
    {

    }

    [DataContract]
    public class ModifyRegistrationRequest : ResourceBaseRequest
    {
        /// <summary>
        /// Intantiates a new instance of the ModifyRegistrationRequest object.
        /// </summary>
        public ModifyRegistrationRequest()
        {
            // Set once, in UTC, when the request is built. A request sent later still carries that
            // earlier time.
            StartDate = DateTime.UtcNow;
        }

        /// <summary>
        /// Modification code that uniquely identifies the modification of the template.
        /// </summary>
        [DataMember]
        public String ModificationCode { get; set; }
        /// <summary>
        /// Date that the modification will be applied.
        /// </summary>
        [DataMember]
        public DateTime StartDate { get; set; }
        /// <summary>
        /// Only the modification code is required; StartDate is never checked.
        /// </summary>
        public override bool Valid
        {
            get
            {
                return base.Valid && !String.IsNullOrWhiteSpace(ModificationCode);
            }
        }
    }

    /// <summary>
    /// Carries only the base response fields, including AccountId.
    /// </summary>
    [DataContract]
    public class ModifyRegistrationResponse : ResourceBaseResponse
    {

    }

    [DataContract]
    public class GetRegistrationOverviewRequest : ResourceBaseRequest
    {
        /// <summary>
        /// Valid adds nothing to the base check.
        /// </summary>
        public override bool Valid
        {
            get
            {
                return base.Valid;
            }
        }
    }
    [DataContract]
    public class GetRegistrationOverviewResponse : ResourceBaseResponse
    {
        /// <summary>
        /// Registration overview that provides high level details 
        /// and any child registrations that are categorized as modificationse
        /// </summary>
        [DataMember]
        public RegistrationOverview RegistrationOverview { get; set; }
    }

    [DataContract]
    public class GetRegistrationDetailsRequest : ResourceBaseRequest
    {
        /// <summary>
        /// Valid adds nothing to the base check.
        /// </summary>
        public override bool Valid
        {
            get
            {
                return base.Valid;
            }
        }
    }

    [DataContract]
    public class GetRegistrationDetailsResponse : ResourceBaseResponse
    {
        /// <summary>
        /// Registration details  
        /// </summary>
        [DataMember]
        public Registration Registration { get; set; }
    }
}
