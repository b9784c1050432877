namespace Galsatix.AccountsApi.Client.Models.Dto
{
	using System.Runtime.Serialization;

	/// <summary>
	/// GetAutoSignInUrlResponse.
	/// </summary>
	[DataContract]
	public class GetAutoSignInUrlResponse : ResourceBaseResponse
	{
		/// <summary>
		/// Gets or sets the URL.
		/// </summary>
		/// <value>
		/// The URL.
		/// </value>
		[DataMember]
		public string Url { get; set; }
	}
}
