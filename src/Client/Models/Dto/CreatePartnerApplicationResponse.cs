namespace Galsatix.AccountsApi.Client.Models.Dto
{
	using System.Runtime.Serialization;

	/// <summary>
	/// CreatePartnerApplicationResponse.
	/// </summary>
	[DataContract]
	public class CreatePartnerApplicationResponse : ResourceBaseResponse
	{
		/// <summary>
		/// Gets or sets the keys online customer.
		/// </summary>
		/// <value>
		/// The keys online customer.
		/// </value>
		[DataMember]
		public long? KeysOnlineCustomerId { get; set; }
	}
}
