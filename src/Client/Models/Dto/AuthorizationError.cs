namespace Galsatix.AccountsApi.Client.Models.Dto
{
	using System.Runtime.Serialization;

	/// <summary>
	/// Represents the error returned by the Access Token endpoint.
	/// </summary>
	[DataContract]
	public class AuthorizationError
	{
		/// <summary>
		/// Gets or sets the error message.
		/// </summary>
		/// <value>The error message.</value>
		[DataMember(Name = "error")]
		public string Error { get; set; }

		/// <summary>
		/// Gets or sets the error description.
		/// </summary>
		/// <value>The error description.</value>
		[DataMember(Name = "error_description")]
		public string Description { get; set; }
	}
}
