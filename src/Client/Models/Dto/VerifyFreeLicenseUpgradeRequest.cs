namespace Galsatix.AccountsApi.Client.Models.Dto
{
	using System.Runtime.Serialization;

	/// <summary>
	/// VerifyFreeLicenseUpgradeRequest.
	/// </summary>
	[DataContract]
	public class VerifyFreeLicenseUpgradeRequest : ResourceBaseRequest
	{
		/// <summary>
		/// Gets or sets the product key.
		/// </summary>
		/// <value>
		/// The product key.
		/// </value>
		[DataMember]
		public string ProductKey { get; set; }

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
				// FreeLicenseUpgradeRequest inherits this rule unchanged, so both need a product
				// key that is not null, empty or whitespace.
				return base.Valid && !string.IsNullOrWhiteSpace(ProductKey);
			}
		}
	}
}
