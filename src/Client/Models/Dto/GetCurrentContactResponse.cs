namespace Galsatix.AccountsApi.Client.Models.Dto
{
	/// <summary>
	/// GetCurrentContactResponse.
	/// </summary>
	public class GetCurrentContactResponse : ResourceBaseResponse
	{
		/// <summary>
		/// Gets or sets the contact.
		/// </summary>
		/// <value>
		/// The contact.
		/// </value>
		public ContactAccount Contact { get; set; }
	}
}
