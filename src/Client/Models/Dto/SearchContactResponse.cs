namespace Galsatix.AccountsApi.Client.Models.Dto
{
	using System.Collections.Generic;
	using System.Runtime.Serialization;

	/// <summary>
	/// SearchContactResponse.
	/// </summary>
	[DataContract]
	public partial class SearchContactResponse : ResourceBaseResponse
	{
		/// <summary>
		/// Gets or sets the total items.
		/// </summary>
		/// <value>
		/// The total items.
		/// </value>
		[DataMember]
		public int TotalItems { get; set; }

		/// <summary>
		/// Gets or sets the contacts.
		/// </summary>
		/// <value>
		/// The contacts.
		/// </value>
		[DataMember]
		public List<ContactAccount> Contacts { get; set; }
	}
}
