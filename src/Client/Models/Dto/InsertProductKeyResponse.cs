namespace Galsatix.AccountsApi.Client.Models.Dto
{
	using System.Runtime.Serialization;

	/// <summary>
	/// InsertProductKeyResponse
	/// </summary>
	[DataContract]
	public class InsertProductKeyResponse : ResourceBaseResponse
	{
		/// <summary>
		/// Gets or sets the license id.
		/// </summary>
		/// <value>
		/// The license id.
		/// </value>
		[DataMember]
		public int LicenseId { get; set; }
	}
}
