namespace Galsatix.AccountsApi.Client.Models.Dto
{
	using System.Runtime.Serialization;

	/// <summary>
	/// LookupCountryRequest.
	/// </summary>
	[DataContract]
	public partial class LookupCountryRequest : ResourceBaseRequest
	{
		/// <summary>
		/// Gets or sets the IpAdress.
		/// </summary>
		/// <value>
		/// The IpAdress.
		/// </value>
		[DataMember]
		public string IpAdress { get; set; }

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
				// Adds no check of its own. IpAdress may be null or empty and the request still
				// counts as valid whenever the base does.
				return base.Valid;
			}
		}
	}
}
