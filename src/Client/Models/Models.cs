/*
 * Data contracts used by the accounts client for accounts, contacts, registrations, licenses,
 * subscriptions and a Result type that carries a numeric outcome code. Date and duration fields
 * travel as strings and are exposed again through computed nullable properties that parse on each
 * read and give null instead of throwing. ParameterCollection is a case-insensitive string
 * dictionary with copy and merge helpers and conversions to and from key/value pair lists. Result
 * compares by Code alone and treats any non-negative code as success, and the ResultCode classes
 * group negative error codes by area.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml;

namespace Galsatix.AccountsApi.Client.Models
{
    #region Account

    /// <summary>
    /// Its dates are carried as strings, and this type does not parse them.
    /// </summary>
    [DataContract]
    public class Account
    {
        [DataMember] public int AccountId { get; set; }
        [DataMember] public int AccountTypeId { get; set; }
        [DataMember] public string CompanyName { get; set; }
        [DataMember] public int? PrimaryContactId { get; set; }
        [DataMember] public string CreatedOnDate { get; set; }
        [DataMember] public string LastModifiedDate { get; set; }
        [DataMember] public bool IsEnabled { get; set; }
        [DataMember] public long? KeysonlineCustomerId { get; set; }
        [DataMember] public string Currency { get; set; }
        [DataMember] public string CountryIso2 { get; set; }
        [DataMember] public string CountryName { get; set; }
        [DataMember] public string District { get; set; }
        [DataMember] public string Region { get; set; }
        [DataMember] public string SubRegion { get; set; }
        [DataMember] public string WebsiteUrl { get; set; }
        [DataMember] public string AccountClass { get; set; }
    }
    #endregion

    #region Registrations

    /// <summary>
    /// Holds only constant template code strings and carries no instance data.
    /// </summary>
    public class RegistrationTemplateCodes
    {
        public const string ONEGUARD_V1 = "ONG_V1";
        public const string ONECONNECT_V1 = "ONM_TRIAL30";
        public const string LANSS_EVAL = "LANSSEVAL";
        public const string MEMSECS_EVAL = "MEMSECSEVAL";
    }

    #endregion

    #region Contact
    [DataContract]
    public class Contact : ContactBase
    {
        /// <summary>
        /// Creates an empty UserIdentity so code that builds a Contact with new can set the
        /// username and password without a null check. The identity is a required data member.
        /// </summary>
        public Contact()
        {
            UserIdentity = new UserIdentity();
        }

        [DataMember(IsRequired = true)]
        public UserIdentity UserIdentity { get; set; }
    }

    #endregion
    /// <summary>
    /// The contact form returned with an account. It adds the contact id and the owning Account to
    /// the shared ContactBase fields, but carries no credentials.
    /// </summary>
    [DataContract]
    public class ContactAccount:ContactBase
    {
        [DataMember]
        public int ContactId { get; set; }
        [DataMember]
        public Account Account { get; set; }
    }

    [DataContract]
    public class ContactBase
    {
        /// <summary>
        /// Contacts built with new start enabled. Every other field keeps its type default, for
        /// example IsPrimary is false and UserGroups is null.
        /// </summary>
        public ContactBase()
        {
            IsEnabled = true;
        } 

        [DataMember] public int Id { get; set; }
        [DataMember] public string FirstName { get; set; }
        [DataMember] public string LastName { get; set; }
        /// <summary>
        /// Sent under the wire name Email. Like CountryIso2, it is marked required, so a serializer
        /// that honours IsRequired rejects data missing either member.
        /// </summary>
        [DataMember(IsRequired = true, Name = "Email")] public string EmailAddress { get; set; }
        [DataMember] public string Telephone { get; set; }
        [DataMember] public string Fax { get; set; }
        [DataMember] public string MobileNo { get; set; }
        [DataMember] public string Address1 { get; set; }
        [DataMember] public string Address2 { get; set; }
        [DataMember] public string Address3 { get; set; }
        [DataMember] public string City { get; set; }
        [DataMember] public string State { get; set; }
        [DataMember] public string ZipCode { get; set; }
        [DataMember(IsRequired = true)] public string CountryIso2 { get; set; }
        [DataMember] public string CountryName { get; set; }
        [DataMember] public bool IsEnabled { get; set; }
        [DataMember] public bool IsPrimary { get; set; }
        [DataMember] public string Locale { get; set; }
        [DataMember] public ContactType ContactType { get; set; }
        [DataMember] public List<string> UserGroups { get; set; }
    }
    [DataContract]
    public class GeoLocation
    {
        [DataMember] public int AreaCode { get; set; }

        [DataMember] public string City { get; set; }

        [DataMember] public string CountryCode { get; set; }

        [DataMember] public string CountryName { get; set; }

        [DataMember] public int DmaCode { get; set; }

        /// <summary>
        /// Decimal Degrees
        /// </summary>
        [DataMember] public double Latitude { get; set; }

        /// <summary>
        /// Decimal Degrees
        /// </summary>
        [DataMember] public double Longitude { get; set; }

        [DataMember] public int MetroCode { get; set; }

        [DataMember] public string PostalCode { get; set; }

        [DataMember] public string Region { get; set; }

        [DataMember] public string RegionName { get; set; }
    }

    #region License
    [DataContract()]
    public class LicenseOverview
    {
        [DataMember()]
        public int Id { get; set; }

        /// <summary>
        /// The start date travels as this raw string under the name LicenseStartDate. The typed
        /// property below is not a data member and is computed from it.
        /// </summary>
        [DataMember(Name = "LicenseStartDate")]
        public string LicenseStartDateString { get; set; }

        /// <summary>
        /// Parses the string on every read with DateTime.TryParse, so the result follows the
        /// current culture. Null, empty or unparsable text gives null rather than an exception.
        /// </summary>
        public DateTime? LicenseStartDate
        {
            get
            {
                DateTime result;
                if (DateTime.TryParse(LicenseStartDateString, out result))
                {
                    return result;
                }
                
                return null;
            }
        }
        [DataMember(Name = "LicenseEndDate")]
        public string LicenseEndDateString { get; set; }

        public DateTime? LicenseEndDate
        {
            get
            {
                DateTime result;
                if (DateTime.TryParse(LicenseEndDateString, out result))
                {
                    return result;
                }

                return null;
            }
        }

        [DataMember()]
        public bool IsTrial { get; set; }

        [DataMember()]
        public bool IsBeta { get; set; }

        [DataMember()]
        public bool IsFree { get; set; }

        [DataMember()]
        public bool IsNotForResale { get; set; }

        [DataMember]
        public string ProductKey { get; set; }

        [DataMember]
        public string InternalKey { get; set; }

        [DataMember]
        public int? Seats1 { get; set; }

        [DataMember]
        public int? Seats2 { get; set; }

        [DataMember]
        public int? Seats3 { get; set; }

        [DataMember]
        public LicenseBillingStatus? BillingStatus { get; set; }

        [DataMember(Name = "BillingStatusDate")]
        public string BillingStatusDateString { get; set; }
        /// <summary>
        /// Uses the same culture-dependent parse as the start date and gives null when the string
        /// is missing or not a date.
        /// </summary>
        public DateTime? BillingStatusDate
        {
            get
            {
                DateTime result;
                if (DateTime.TryParse(BillingStatusDateString, out result))
                {
                    return result;
                }

                return null;
            }
        }

        [DataMember(Name = "TimeOnBillingStatus")]
        public string TimeOnBillingStatusString { get; set; }
        /// <summary>
        /// Reads the string as an XML Schema duration, so "P2DT3H" gives 2 days and 3 hours. Any
        /// failure, including a null string, is caught and returns null.
        /// </summary>
        public TimeSpan? TimeOnBillingStatus
        {
            get
            {
                try
                {
                    return XmlConvert.ToTimeSpan(TimeOnBillingStatusString);
                }
                catch (Exception)
                {
                }
                return null;
            }
        }

        [DataMember]
        public Product Product { get; set; }

        [DataMember]
        public bool IsExpired { get; set; }

        [DataMember]
        public string FriendlyName { get; set; }

        [DataMember]
        public string ParentInternalKey{get;set;}

        [DataMember]
        public List<LicenseData> LicenseData { get; set; }
    }

    /// <summary>
    /// Has no DataContract attribute. Its defaults give the first page of ten rows with no sort
    /// column, which SearchContactRequest relies on.
    /// </summary>
    public class PagingOption
    {
        public PagingOption()
        {
            PageNumber = 1;
            PageSize = 10;
            SortColumn = string.Empty;
            SortDirection = SortDirection.Ascending;
        }

        public int PageNumber { get; set; }
        public int PageSize { get; set; }
        public string SortColumn { get; set; }
        public SortDirection SortDirection { get; set; }
    }
    
    [DataContract]
    public class LicenseData
    {
        [DataMember] public string Code { get; set; }
        [DataMember] public LicenseMetaDataType DataType { get; set; }
        [DataMember] public string DataValue { get; set; }
    }

    #endregion

    /// <summary>
    /// Unlike the license types, QuoteDate and OpenDateTime are typed DateTime members rather than
    /// strings with parsed companions.
    /// </summary>
    [DataContract]
    public class SalesforceQuote
    {
        [DataMember]
        public string QuoteNumber { get; set; }

        [DataMember]
        public string OpportunityId { get; set; }

        [DataMember]
        public decimal? Price { get; set; }

        [DataMember]
        public DateTime QuoteDate { get; set; }

        [DataMember]
        public string LoggedOnUser { get; set; }

        [DataMember]
        public string PartnerLevel { get; set; }

        [DataMember]
        public string PDFUrl { get; set; }

        [DataMember]
        public DateTime OpenDateTime { get; set; }

        [DataMember]
        public string Currency { get; set; }

    }

    /// <summary>
    /// Holds the fields shared by registrations. The billing status date and duration follow the
    /// same string-plus-parsed pattern as LicenseOverview. The reseller and distributor account ids
    /// are nullable, while EnduserAccountId is a plain int and so never null.
    /// </summary>
    [DataContract()]
    public abstract class RegistrationBase
    {
        [DataMember()]
        public int Id { get; set; }
        [DataMember()]
        public string ProductInstanceId { get; set; }
        [DataMember()]
        public int EnduserAccountId { get; set; }
        [DataMember()]
        public int? ResellerAccountId { get; set; }
        [DataMember()]
        public int? DistributorAccountId { get; set; }
        [DataMember()]
        public RegistrationBillingStatus? BillingStatus { get; set; }
        [DataMember(Name="BillingStatusDate")]
        public string BillingStatusDateString { get; set; }
        /// <summary>
        /// Returns null when BillingStatusDateString is null or is not a date the current culture
        /// can parse.
        /// </summary>
        public DateTime? BillingStatusDate
        {
            get
            {
                DateTime result;
                if (DateTime.TryParse(BillingStatusDateString, out result))
                {
                    return result;
                }

                return null;
            }
        }
        [DataMember(Name = "TimeOnBillingStatus")]
        public string TimeOnBillingStatusString { get; set; }        
        /// <summary>
        /// Uses the same XML duration parse as LicenseOverview.TimeOnBillingStatus, and any failure
        /// returns null.
        /// </summary>
        public TimeSpan? TimeOnBillingStatus
        {
            get
            {
                try
                {
                    return XmlConvert.ToTimeSpan(TimeOnBillingStatusString);
                }
                catch (Exception)
                {
                }
                return null;
            }
        }
        [DataMember()]
        public bool IsExpired { get; set; }
        [DataMember()]
        public bool HasOverage { get; set; }
        [DataMember()]
        public bool IsManagedServiceProvider { get; set; }
    }

    /// <summary>
    /// The summary form lists LicenseOverview items, while Registration carries full License
    /// objects plus attributes and a subscription.
    /// </summary>
    [DataContract]
    public class RegistrationOverview : RegistrationBase
    {
        [DataMember]
        public List<LicenseOverview> Licenses { get; set; }
    }
    /// <summary>
    /// Extends the license summary with a ParameterCollection of attributes.
    /// </summary>
    [DataContract]
    public class License : LicenseOverview
    {
        [DataMember]
        public ParameterCollection Attributes { get; set; }
    }

    /// <summary>
    /// The parameter collection wrapper class.
    /// </summary>
    /// <remarks>
    /// This class wraps a dictionary and needs the below collection data contract attribute to ensure serialization.
    /// </remarks>
    [CollectionDataContract(Namespace = "https://accounts.landetro.com", Name = "ParameterCollection", ItemName = "item", KeyName = "name", ValueName = "value")]
    public class ParameterCollection : System.Collections.Generic.Dictionary<string, string>
    {
        /// <summary>
        /// Keys compare with OrdinalIgnoreCase, so "Edition" and "edition" name the same entry, and
        /// adding both throws ArgumentException.
        /// </summary>
        public ParameterCollection() : base(StringComparer.OrdinalIgnoreCase) { }

        /// <summary>
        /// Helper method for getting a collection from a dictionary.
        /// </summary>
        /// <param name="dict">A dictionary to create a parameter collection from.</param>
        /// <returns>A parameter collection</returns>
        public static ParameterCollection From(Dictionary<string, string> dict)
        {
            // Copies each entry of dict. If dict uses a case-sensitive comparer and holds keys
            // that differ only in case, the second Add throws. A null dict throws when it is
            // enumerated.
            var pc = new ParameterCollection();
            foreach (var key in dict)
            {
                pc.Add(key.Key, key.Value);
            }
            return pc;
        }

        /// <summary>
        /// Helper method for getting a collection from a list of SerializableKeyValuePairs.
        /// </summary>
        /// <param name="list">The list of SerializableKeyValuePairs.</param>
        /// <returns>A parameter collection.</returns>
        public static ParameterCollection From(SerializeableKeyValue<string,string>[] list)
        {
            // Null or empty input returns null, not an empty collection.
            if (list == null || list.Count() < 1)
            {
                return null;
            }
            var pc = new ParameterCollection();
            foreach (var item in list)
            {
                // Duplicate keys, compared case-insensitively, make Add throw, and so does a null
                // Key.
                pc.Add(item.Key, item.Value);
            }
            return pc;
        }

        /// <summary>
        /// Returns a list of serializablekeyvalue pairs
        /// </summary>
        /// <returns>List of serializablekeyvalue pairs.</returns>
        public List<SerializeableKeyValue<string, string>> GetSerializableCollection()
        {
            var list = new List<SerializeableKeyValue<string, string>>();
            // Builds one pair per key in the dictionary's enumeration order, looking each value up
            // again by its key.
            list.AddRange(this.Keys.Select(key => new SerializeableKeyValue<string, string> { Key = key, Value = this[key] }));

            return list;
        }
        /// <summary>
        /// Returns a new collection holding every entry of this one first, then the entries of
        /// collection whose keys are not already present, so this side wins. For example, if this
        /// has Edition=Pro and collection has edition=Lite and Seats=5, the result is Edition=Pro
        /// and Seats=5. A null collection gives a plain copy, and neither input is changed.
        /// </summary>
        public ParameterCollection Union(ParameterCollection collection)
        {
            var pc = new ParameterCollection();
            foreach (var key in this)
            {
                pc.Add(key.Key, key.Value);
            }
            if (collection != null)
            {
                foreach (var key in collection)
                {
                    if (pc.ContainsKey(key.Key) == false)
                    {
                        pc.Add(key.Key, key.Value);
                    }
                }
            }
            return pc;
        }
    }

    /// <summary>
    /// A plain generic pair with settable Key and Value, which ParameterCollection converts to and
    /// from.
    /// </summary>
    public class SerializeableKeyValue<T1,T2>
    {
        public T1 Key { get; set; }
        public T2 Value { get; set; }
    }
    [DataContract]
    public class Product
    {
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string ProductCode { get; set; }
    }
    /// <summary>
    /// The full registration with attributes, full licenses and the subscription, as returned in
    /// SignInProductResponse.
    /// </summary>
    [DataContract]
    public class Registration : RegistrationBase
    {
        [DataMember]
        public ParameterCollection Attributes { get; set; }
        [DataMember]
        public List<License> Licenses { get; set; }
        [DataMember]
        public Subscription Subscription { get; set; }

    }
    [DataContract]
    public partial class Result
    {
        private bool _isSuccess;
        public Result(int code, string message)
        {
            Code = code;
            Message = message;
        }

        public Result(int code)
        {
            Code = code;
        }

        public Result()
        {
        }

        [DataMember]
        public int Code { get; set; }

        /// <summary>
        /// The value returned always comes from Code, whatever was assigned or deserialized. Code 0
        /// or any positive code means success, and every negative code means failure.
        /// </summary>
        [DataMember]
        public bool IsSuccess
        {
            get { return Code >= 0; }
            set { _isSuccess = value; }
        }

        [DataMember]
        public string Message { get; set; }

        /// <summary>
        /// Positive builds Success (0), Negative builds Error (-1) with an optional message, and
        /// New(bool) maps true and false onto those two codes.
        /// </summary>
        public static Result Positive()
        {
            return new Result(ResultCode.Success);
        }

        public static Result Negative()
        {
            return new Result(ResultCode.Error);
        }

        public static Result Negative(string message)
        {
            return new Result(ResultCode.Error, message);
        }
        public static Result New(int code)
        {
            return new Result(code);
        }
        public static Result New(int code, string message)
        {
            return new Result(code, message);
        }


        public static Result New(bool result)
        {
            return new Result(result ? ResultCode.Success : ResultCode.Error);
        }

        /// <summary>
        /// Wraps the int in a temporary Result and reuses Result equality, so a null result never
        /// equals any code.
        /// </summary>
        public static bool operator ==(Result result, int code)
        {
            return result == New(code);
        }

        public static bool operator ==(int code, Result result)
        {
            return result == New(code);
        }

        /// <summary>
        /// Two references to one object, or two nulls, are equal. Otherwise only Code is compared,
        /// so Result(-404, "a") equals Result(-404, "b"). The casts to object make the null test a
        /// reference comparison instead of calling this operator again.
        /// </summary>
        public static bool operator ==(Result a, Result b)
        {
            if (Object.ReferenceEquals(a, b))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)a == null) || ((object)b == null))
            {
                return false;
            }

            // Return true if the fields match:
            return a.Code == b.Code;
        }

        public static bool operator !=(Result result, int code)
        {
            return !(result == code);
        }

        public static bool operator !=(int code, Result result)
        {
            return !(result == code);
        }

        /// <summary>
        /// The ordering operators compare Code directly with the int, and &gt;= and &lt;= add an
        /// equality test through the == overload. For example, a Result with code -401 is &lt;=
        /// -400 because -401 &lt; -400.
        /// </summary>
        public static bool operator >(Result result, int code)
        {
            return result.Code > code;
        }

        public static bool operator >=(Result result, int code)
        {
            return result > code || result == New(code);
        }

        public static bool operator <(Result result, int code)
        {
            return result.Code < code;
        }

        public static bool operator <=(Result result, int code)
        {
            return result < code || result == New(code);
        }

        public static bool operator !=(Result a, Result b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Accepts another Result, compared by Code, or a boxed int, which is unboxed and compared.
        /// Any other type fails the cast, which is caught, so a boxed long 0 does not equal
        /// Result.Positive().
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (obj is Result)
            {
                return Code == ((Result)obj).Code;
            }

            var code = 0;
            try
            {
                code = (int)obj;
                return Code == code;
            }
            catch { }

            return false;
        }

        /// <summary>
        /// Uses Code as the hash, in step with Equals and ==, which compare Code only.
        /// </summary>
        public override int GetHashCode()
        {
            return Code;
        }

        /// <summary>
        /// Gives "-404: Not found" when there is a message, or just "-404" when Message is null or
        /// whitespace.
        /// </summary>
        public override string ToString()
        {
            return string.Format(string.IsNullOrWhiteSpace(Message) ? "{0}" : "{0}: {1}", Code, Message);
        }
    }

    /// <summary>
    /// Success is 0 and every other constant here is negative, so IsSuccess reports false for all
    /// of them.
    /// </summary>
    public class ResultCode
    {
        public const int Success = 0;
        public const int Error = -1;

        public const int BadRequest = -400;
        public const int NotAuthorized = -401;
        public const int NotFound = -404;

        public const int DatabaseError = -601;

        public const int NullRequest = -1001;
        public const int InvalidParameter = -1002;
    }

    /// <summary>
    /// The derived code classes inherit the base constants, so AccountResultCode.NotFound resolves
    /// to -404. Account codes sit in the -50xxx range, registration codes in -60xxx and country
    /// validation codes in -70xxx.
    /// </summary>
    public class AccountResultCode : ResultCode
    {
        public const int FoundSimilarAccount = -50100;
        public const int DuplicateEmailAddress = -50102;
        public const int MissingEmailAddress = -50103;
        public const int DuplicateUsername = -50105;
        public const int CountryIsRequired = -50106;

        public const int DuplicateProviderUserKey = -50108;
        public const int InvalidProviderUserKey = -50109;

        public const int UserNotExists = -50202;
        public const int InvalidPassword = -50203;
        public const int UserLocked = -50204;
        public const int UpdateNonPrimaryCountry = -50205;
        public const int UnknownCurrency = -50206;
        public const int KeysOnlineCustomerMissing = -50301;
    }

    public class RegistrationResultCode : ResultCode
    {
        public const int TemplateNotExists = -60101;
        public const int ProductRegistrationExists = -60102;
        public const int InvalidSignupUrl = -60103;
        public const int ProductInstanceIdExists = -60104;
        public const int ProductRegistrationNotExists = -60105;

        public const int ProductLicenseExists = -60106;
        public const int AccountExists = -60120;
        public const int AccountExistsSentVerificationEmail = -60121;
        public const int RegistrationDisabled = -60122;
        public const int RegistrationNotCancelled = -60123;
        public const int SubscriptionNotFound = -60124;

    }

    public class CountryValidationCode : ResultCode
    {
        public const int CountryIsEmbargoed = -70001;
        public const int CountryIsDistributionOnly = -70002;
        public const int NotLaunchCountry = -70003;
        public const int InvalidRegistrationCountry = -70004;
        public const int CountryZipRequired = -70005;
        public const int CountryStateRequired = -70006;
    }
    /// <summary>
    /// Its dates are plain strings with no parsed companions, unlike the billing dates on
    /// registrations and licenses.
    /// </summary>
    [DataContract()]
    public class Subscription
    {
        [DataMember()]
        public int Id { get; set; }

        [DataMember()]
        public string CreatedOnDate { get; set; }

        [DataMember()]
        public string NextBillingDate { get; set; }

        [DataMember()]
        public string LastBillingDate { get; set; }

        [DataMember()]
        public bool IsEnabled { get; set; }

        [DataMember()]
        public int RegistrationId { get; set; }

        [DataMember()]
        public int? ParentSubscriptionId { get; set; }

        [DataMember()]
        public int? SubscriptionPlanId { get; set; }

        [DataMember()]
        public string UpdatedOnDate { get; set; }

        [DataMember()]
        public string Currency { get; set; }
        
        [DataMember()]
        public SubscriptionStatus Status { get; set; }

        [DataMember()]
        public int ProductId { get; set; }

        [DataMember()]
        public int? PaidByContactId { get; set; }

        [DataMember()]
        public int? PaidByAccountId { get; set; }

        [DataMember()]
        public SubscriptionBillingPeriod BillingPeriod { get; set; }

        [DataMember()]
        public List<SubscriptionItem> SubscriptionItems { get; set; }

    }

    /// <summary>
    /// Price, allowance and quantity are nullable, so a missing value stays distinct from zero.
    /// </summary>
    [DataContract()]
    public class SubscriptionItem
    {
        [DataMember()]
        public int Id { get; set; }

        [DataMember()]
        public string Code { get; set; }

        [DataMember()]
        public double? UnitPrice { get; set; }

        [DataMember()]
        public double? Allowance { get; set; }

        [DataMember()]
        public int? Quantity { get; set; }

        [DataMember()]
        public string Note { get; set; }

    }

    [DataContract]
    public class UserIdentity
    {
        /// <summary>
        /// Starts GroupMembership as an empty list when built with new. Password is the only
        /// required member.
        /// </summary>
        public UserIdentity()
        {
            GroupMembership = new List<string>();
        }

        [DataMember] public string Username { get; set; }
        [DataMember(IsRequired = true)] public string Password { get; set; }
        [DataMember] public DateTime? LastLoginDate { get; set; }
        [DataMember] public IList<string> GroupMembership { get; set; }
    }

}
