namespace Galsatix.AccountsApi.Client.Models.Dto
{
	using System.Runtime.Serialization;

	/// <summary>
	/// ExportLicensesAsyncRequest.
	/// </summary>
	[DataContract]
	public partial class ExportLicensesAsyncRequest : ExportAsyncRequest
	{
		/// <summary>
		/// Gets or sets the related customer identifier.
		/// </summary>
		/// <value>
		/// The related customer identifier.
		/// </value>
		[DataMember]
		public long? RelatedCustomerId { get; set; }
	}
}
