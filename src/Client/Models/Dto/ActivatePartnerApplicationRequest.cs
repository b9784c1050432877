namespace Galsatix.AccountsApi.Client.Models.Dto
{
	using System.Runtime.Serialization;

	/// <summary>
	/// ActivatePartnerApplicationRequest.
	/// </summary>
	[DataContract]
	public class ActivatePartnerApplicationRequest : ResourceBaseRequest
	{
		/// <summary>
		/// Gets or sets the verification code.
		/// </summary>
		/// <value>
		/// The verification code.
		/// </value>
		[DataMember]
		public string VerificationCode { get; set; }
	}
}
