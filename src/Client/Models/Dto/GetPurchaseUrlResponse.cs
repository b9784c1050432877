namespace Galsatix.AccountsApi.Client.Models.Dto
{
	using System.Runtime.Serialization;

	/// <summary>
	/// GetPurchaseUrlResponse.
	/// </summary>
	[DataContract]
	public partial class GetPurchaseUrlResponse : ResourceBaseResponse
	{
		/// <summary>
		/// Gets or sets the purchase URL.
		/// </summary>
		/// <value>
		/// The purchase URL.
		/// </value>
		[DataMember]
		public string PurchaseUrl { get; set; }
	}
}
