namespace Galsatix.AccountsApi.Client.Models.Dto
{
	using System.Runtime.Serialization;

	/// <summary>
	/// ExportAccountsAsyncRequest.
	/// </summary>
	[DataContract]
	public partial class ExportAccountsAsyncRequest : ExportAsyncRequest
	{
		/// <summary>
		/// Gets or sets the type of the account.
		/// </summary>
		/// <value>
		/// The type of the account.
		/// </value>
		[DataMember]
		public AccountType? AccountType { get; set; }
	}
}
