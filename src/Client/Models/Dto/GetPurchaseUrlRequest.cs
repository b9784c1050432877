namespace Galsatix.AccountsApi.Client.Models.Dto
{
	using System.Runtime.Serialization;

	/// <summary>
	/// GetPurchaseUrlRequest.
	/// </summary>
	[DataContract]
	public class GetPurchaseUrlRequest : ResourceBaseRequest
	{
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
				// Adds no rule of its own, so validity is exactly that of the base request.
				return base.Valid;
			}
		}
	}
}
