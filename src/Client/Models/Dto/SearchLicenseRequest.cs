namespace Galsatix.AccountsApi.Client.Models.Dto
{
	using System.Collections.Generic;
	using System.Runtime.Serialization;

	/// <summary>
	/// SearchLicenseRequest.
	/// </summary>
	[DataContract]
	public class SearchLicenseRequest : ResourceBaseRequest
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SearchLicenseRequest" /> class.
		/// </summary>
		public SearchLicenseRequest()
		{
			// A new request always carries paging: page 1, 10 items, ascending, empty sort column.
			Paging = new PagingOption();
		}

		/// <summary>
		/// Gets or sets the id.
		/// </summary>
		/// <value>
		/// The id.
		/// </value>
		[DataMember]
		public int? Id { get; set; }

		/// <summary>
		/// Gets or sets the ids.
		/// </summary>
		/// <value>
		/// The ids.
		/// </value>
		[DataMember]
		public List<int> Ids { get; set; }

		/// <summary>
		/// Gets or sets the product key.
		/// </summary>
		/// <value>
		/// The product key.
		/// </value>
		[DataMember]
		public string ProductKey { get; set; }

		/// <summary>
		/// Gets or sets the paging.
		/// </summary>
		/// <value>
		/// The paging.
		/// </value>
		[DataMember]
		public PagingOption Paging { get; set; }
	}
}
