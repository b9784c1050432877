namespace Galsatix.AccountsApi.Client.Models.Dto
{
	using System.Runtime.Serialization;

	/// <summary>
	/// GetAutoSignInUrlRequest.
	/// </summary>
	[DataContract]
	public partial class GetAutoSignInUrlRequest : ResourceBaseRequest
	{
		/// <summary>
		/// Gets or sets the redirect URL code.
		/// </summary>
		/// <value>
		/// The redirect URL code.
		/// </value>
		[DataMember]
		public string RedirectUrlCode { get; set; }
	}
}
