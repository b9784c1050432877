namespace Galsatix.AccountsApi.Client.Models.Dto
{
	using System.Runtime.Serialization;

	/// <summary>
	/// LicensesRequest.
	/// </summary>
	[DataContract]
	public class LicensesRequest : ResourceBaseRequest
	{
		/// <summary>
		/// Gets or sets the JSON string.
		/// </summary>
		/// <value>
		/// The JSON string.
		/// </value>
		[DataMember]
		public string JSONString { get; set; }

		/// <summary>
		/// Gets a value indicating whether this <see cref="ResourceBaseRequest"/> is valid.
		/// </summary>
		/// <value>
		///   <c>true</c> if valid; otherwise, <c>false</c>.
		/// </value>
		public override bool Valid
		{
			get
			{
				// JSONString is not checked. A null or empty string passes whenever the base
				// request is valid.
				return base.Valid;
			}
		}
	}
}
