/*
 * Contact search criteria with lenient equality. Each Equals treats a field as matching when
 * either side is null, and compares strings case-insensitively, mostly after trimming. For Name
 * and Address, it delegates to the nested type's Equals.
 */
using System;
using System.Runtime.Serialization;


namespace Galsatix.AccountsApi.Client.Models.Dto
{
    [DataContract]
    public class SearchContact
    {
        /// <summary>
        /// Organization and ExistingCustomer start non-null, but Name stays null, so a fresh
        /// instance places no constraint on names in Equals.
        /// </summary>
        public SearchContact()
        {
            Organization = new Organization();
            ExistingCustomer = new ExistingCustomer();
        }

        /// <summary>
        /// Contact name or email address is required.
        /// </summary>
        [DataMember]
        public Name Name { get; set; }

        /// <summary>
        /// Contact name or email address is required.
        /// </summary>
        [DataMember]
        public string EmailAddress { get; set; }

        /// <summary>
        /// Optional.
        /// </summary>
        [DataMember]
        public string PhoneNumber { get; set; }

        /// <summary>
        /// Must add this property before starting the count integration.
        /// </summary>
        [DataMember]
        public Organization Organization { get; set; }

        [DataMember]
        public ExistingCustomer ExistingCustomer { get; set; }

        /// <summary>
        /// Only Name, EmailAddress and PhoneNumber count; Organization and ExistingCustomer are
        /// ignored. Email values are not trimmed, so a trailing space makes two of them differ,
        /// while phone numbers are trimmed first.
        /// </summary>
        public override bool Equals(object obj)
        {
            SearchContact c = obj as SearchContact;
            return c != null &&
                ((this.Name == null || c.Name == null) || this.Name.Equals(c.Name)) &&
                ((this.EmailAddress == null || c.EmailAddress == null) || this.EmailAddress.Equals(c.EmailAddress, StringComparison.OrdinalIgnoreCase)) &&
                ((this.PhoneNumber == null || c.PhoneNumber == null) || this.PhoneNumber.Trim().Equals(c.PhoneNumber.Trim(), StringComparison.OrdinalIgnoreCase));
        }
    }

    [DataContract]
    public class Name
    {
        [DataMember]
        public string FirstName { get; set; }

        [DataMember]
        public string LastName { get; set; }

        /// <summary>
        /// For example, " abc" and "ABC" match, and a null LastName on either side matches any last
        /// name. Because null matches anything, equality does not chain: a null name equals both
        /// "abc" and "xyz", which differ from each other.
        /// </summary>
        public override bool Equals(object obj)
        {
            Name n = obj as Name;
            return n != null &&
                ((this.FirstName == null || n.FirstName == null) || this.FirstName.Trim().Equals(n.FirstName.Trim(), StringComparison.OrdinalIgnoreCase)) &&
                ((this.LastName == null || n.LastName == null) || this.LastName.Trim().Equals(n.LastName.Trim(), StringComparison.OrdinalIgnoreCase));
        }
    }

    [DataContract]
    public class Organization
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public Address Address { get; set; }

        /// <summary>
        /// Name is trimmed and compared case-insensitively; Address goes through Address.Equals. A
        /// null on either side is skipped.
        /// </summary>
        public override bool Equals(object obj)
        {
            Organization org = obj as Organization;
            return org != null &&
                ((this.Name == null || org.Name == null) || this.Name.Trim().Equals(org.Name.Trim(), StringComparison.OrdinalIgnoreCase)) &&
                ((this.Address == null || org.Address == null) || this.Address.Equals(org.Address));
        }
    }

    [DataContract]
    public class Address
    {
        [DataMember]
        public string Address1 { get; set; }

        [DataMember]
        public string Address2 { get; set; }

        [DataMember]
        public string City { get; set; }

        [DataMember]
        public string State { get; set; }

        [DataMember]
        public string ZipOrPostalCode { get; set; }

        [DataMember]
        public string CountryName { get; set; }

        [DataMember]
        public string CountryIso3 { get; set; }

        [DataMember]
        public string CountryIso2 { get; set; }

        /// <summary>
        /// Each of the eight fields is trimmed and compared case-insensitively, skipping any field
        /// that is null on either side. An Address whose fields are all null therefore equals every
        /// Address.
        /// </summary>
        public override bool Equals(object obj)
        {
            Address adr = obj as Address;
            return adr != null &&
                ((this.Address1 == null || adr.Address1 == null) || this.Address1.Trim().Equals(adr.Address1.Trim(), StringComparison.OrdinalIgnoreCase)) &&
                ((this.Address2 == null || adr.Address2 == null) || this.Address2.Trim().Equals(adr.Address2.Trim(), StringComparison.OrdinalIgnoreCase)) &&
                 ((this.City == null || adr.City == null) || this.City.Trim().Equals(adr.City.Trim(), StringComparison.OrdinalIgnoreCase)) &&
                 ((this.State == null || adr.State == null) || this.State.Trim().Equals(adr.State.Trim(), StringComparison.OrdinalIgnoreCase)) &&
                 ((this.ZipOrPostalCode == null || adr.ZipOrPostalCode == null) || this.ZipOrPostalCode.Trim().Equals(adr.ZipOrPostalCode.Trim(), StringComparison.OrdinalIgnoreCase)) &&
                 ((this.CountryName == null || adr.CountryName == null) || this.CountryName.Trim().Equals(adr.CountryName.Trim(), StringComparison.OrdinalIgnoreCase)) &&
                 ((this.CountryIso3 == null || adr.CountryIso3 == null) || this.CountryIso3.Trim().Equals(adr.CountryIso3.Trim(), StringComparison.OrdinalIgnoreCase)) &&
                 ((this.CountryIso2 == null || adr.CountryIso2 == null) || this.CountryIso2.Trim().Equals(adr.CountryIso2.Trim(), StringComparison.OrdinalIgnoreCase));
        }
    }

    /// <summary>
    /// All identifiers are nullable, so absent values stay null rather than zero.
    /// </summary>
    [DataContract]
    public class ExistingCustomer
    {
        /// <summary>
        /// Must be set for the Count integration.
        /// </summary>
        [DataMember]
        public long? KeysOnlineId { get; set; }

        [DataMember]
        public long? EndUserId { get; set; }

        [DataMember]
        public long? ResellerId { get; set; }

        [DataMember]
        public string BusinessName { get; set; }
    }
}
