namespace Galsatix.AccountsApi.Client.Models.Dto
{
	using System.Runtime.Serialization;

	/// <summary>
	/// ExportStatusResponse.
	/// </summary>
	[DataContract]
	public partial class ExportStatusResponse : ResourceBaseResponse
	{
		/// <summary>
		/// Gets or sets the URL.
		/// </summary>
		/// <value>
		/// The URL.
		/// </value>
		[DataMember]
		public string Url { get; set; }

		/// <summary>
		/// Gets or sets the status.
		/// </summary>
		/// <value>
		/// The status.
		/// </value>
		[DataMember]
		public JobStatus Status { get; set; }
	}
}
