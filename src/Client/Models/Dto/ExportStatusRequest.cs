using System;

namespace Galsatix.AccountsApi.Client.Models.Dto
{
	using System.Runtime.Serialization;

	/// <summary>
	/// ExportStatusRequest.
	/// </summary>
	[DataContract]
	public partial class ExportStatusRequest : ResourceBaseRequest
	{
		/// <summary>
		/// Gets or sets the job unique identifier.
		/// </summary>
		/// <value>
		/// The job unique identifier.
		/// </value>
		[DataMember]
		public Guid JobUniqueId { get; set; }
	}
}
