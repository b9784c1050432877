using System;

namespace Galsatix.AccountsApi.Client.Models.Dto
{
	using System.Runtime.Serialization;

	/// <summary>
	/// ExportAsyncRequest.
	/// </summary>
	[DataContract]
	public abstract class ExportAsyncRequest : ResourceBaseRequest
	{
		/// <summary>
		/// Gets or sets the last modified date start.
		/// </summary>
		/// <value>
		/// The last modified date start.
		/// </value>
		[DataMember]
		public DateTime? LastModifiedDateStart { get; set; }

		/// <summary>
		/// Gets or sets the last modified date end.
		/// </summary>
		/// <value>
		/// The last modified date end.
		/// </value>
		[DataMember]
		public DateTime? LastModifiedDateEnd { get; set; }
	}
}
