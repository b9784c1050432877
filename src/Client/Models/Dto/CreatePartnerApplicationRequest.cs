namespace Galsatix.AccountsApi.Client.Models.Dto
{
	using System.Runtime.Serialization;

	/// <summary>
	/// CreatePartnerApplicationRequest.
	/// </summary>
	[DataContract]
	public class CreatePartnerApplicationRequest : ResourceBaseRequest
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="CreatePartnerApplicationRequest" /> class.
		/// </summary>
		public CreatePartnerApplicationRequest()
		{
		}

		/// <summary>
		/// Gets or sets the name of the company.
		/// </summary>
		/// <value>
		/// The name of the company.
		/// </value>
		[DataMember]
		public string CompanyName { get; set; }

		/// <summary>
		/// Gets or sets the currency.
		/// </summary>
		/// <value>
		/// The currency.
		/// </value>
		[DataMember]
		public string Currency { get; set; }

		/// <summary>
		/// Gets or sets the country iso2.
		/// </summary>
		/// <value>
		/// The country iso2.
		/// </value>
		[DataMember]
		public string CountryIso2 { get; set; }

		/// <summary>
		/// Gets or sets the website URL.
		/// </summary>
		/// <value>
		/// The website URL.
		/// </value>
		[DataMember]
		public string WebsiteUrl { get; set; }

		/// <summary>
		/// Gets or sets the first name.
		/// </summary>
		/// <value>
		/// The first name.
		/// </value>
		[DataMember]
		public string FirstName { get; set; }

		/// <summary>
		/// Gets or sets the last name.
		/// </summary>
		/// <value>
		/// The last name.
		/// </value>
		[DataMember]
		public string LastName { get; set; }

		/// <summary>
		/// Gets or sets the email.
		/// </summary>
		/// <value>
		/// The email.
		/// </value>
		[DataMember]
		public string Email { get; set; }

		/// <summary>
		/// Gets or sets the telephone.
		/// </summary>
		/// <value>
		/// The telephone.
		/// </value>
		[DataMember]
		public string Telephone { get; set; }

		/// <summary>
		/// Gets or sets the fax.
		/// </summary>
		/// <value>
		/// The fax.
		/// </value>
		[DataMember]
		public string Fax { get; set; }

		/// <summary>
		/// Gets or sets the mobile no.
		/// </summary>
		/// <value>
		/// The mobile no.
		/// </value>
		[DataMember]
		public string MobileNo { get; set; }

		/// <summary>
		/// Gets or sets the address1.
		/// </summary>
		/// <value>
		/// The address1.
		/// </value>
		[DataMember]
		public string Address1 { get; set; }

		/// <summary>
		/// Gets or sets the address2.
		/// </summary>
		/// <value>
		/// The address2.
		/// </value>
		[DataMember]
		public string Address2 { get; set; }

		/// <summary>
		/// Gets or sets the address3.
		/// </summary>
		/// <value>
		/// The address3.
		/// </value>
		[DataMember]
		public string Address3 { get; set; }

		/// <summary>
		/// Gets or sets the city.
		/// </summary>
		/// <value>
		/// The city.
		/// </value>
		[DataMember]
		public string City { get; set; }

		/// <summary>
		/// Gets or sets the state.
		/// </summary>
		/// <value>
		/// The state.
		/// </value>
		[DataMember]
		public string State { get; set; }

		/// <summary>
		/// Gets or sets the zip code.
		/// </summary>
		/// <value>
		/// The zip code.
		/// </value>
		[DataMember]
		public string ZipCode { get; set; }

		/// <summary>
		/// Gets or sets the locale.
		/// </summary>
		/// <value>
		/// The locale.
		/// </value>
		[DataMember]
		public string Locale { get; set; }

		/// <summary>
		/// Gets or sets the password.
		/// </summary>
		/// <value>
		/// The password.
		/// </value>
		[DataMember]
		public string Password { get; set; }

		/// <summary>
		/// Gets or sets the vat number.
		/// </summary>
		/// <value>
		/// The vat number.
		/// </value>
		[DataMember]
		public string VatNumber { get; set; }

		/// <summary>
		/// Gets or sets the type of the business.
		/// </summary>
		/// <value>
		/// The type of the business.
		/// </value>
		[DataMember]
		public string BusinessType { get; set; }

		/// <summary>
		/// Gets or sets the interested product category.
		/// </summary>
		/// <value>
		/// The interested product category.
		/// </value>
		[DataMember]
		public string InterestedProductCategory { get; set; }

		/// <summary>
		/// Gets or sets the partner newsletter.
		/// </summary>
		/// <value>
		/// The partner newsletter.
		/// </value>
		[DataMember]
		public string PartnerNewsletter { get; set; }

		/// <summary>
		/// Gets or sets the parameters.
		/// </summary>
		/// <value>
		/// The parameters.
		/// </value>
		[DataMember]
		public ParameterCollection Parameters { get; set; } = new ParameterCollection();
	}
}
