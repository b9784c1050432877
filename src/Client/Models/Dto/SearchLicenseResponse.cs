namespace Galsatix.AccountsApi.Client.Models.Dto
{
	using System.Collections.Generic;
	using System.Runtime.Serialization;

	/// <summary>
	/// SearchLicenseResponse.
	/// </summary>
	[DataContract]
	public partial class SearchLicenseResponse : ResourceBaseResponse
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
		/// Gets or sets the licenses.
		/// </summary>
		/// <value>
		/// The licenses.
		/// </value>
		[DataMember]
		public List<License> Licenses { get; set; }
	}
}
