namespace Galsatix.AccountsApi.Client.Models.Dto
{
	using System.Runtime.Serialization;

	/// <summary>
	/// QueueQuoteRequest.
	/// </summary>
	[DataContract]
	public class QueueQuoteRequest : ResourceBaseRequest
	{
		/// <summary>
		/// Gets or sets the quote.
		/// </summary>
		/// <value>
		/// The quote.
		/// </value>
		[DataMember]
		public SalesforceQuote Quote { get; set; }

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
				// Only the presence of Quote is required. Its contents are not inspected here, so
				// an empty quote still passes.
				return base.Valid && Quote != null;
			}
		}
	}
}
