namespace Galsatix.AccountsApi.Client.Models.Dto
{
	using System.Runtime.Serialization;

	/// <summary>
	/// PostSingleEventRequest.
	/// </summary>
	[DataContract]
	public class PostSingleEventRequest : ResourceBaseRequest
	{
		/// <summary>
		/// Gets or sets the event.
		/// </summary>
		/// <value>
		/// The event.
		/// </value>
		[DataMember]
		public Event Event { get; set; }

		/// <summary>
		/// Gets a value indicating whether this <see cref="ResourceBaseRequest" /> is valid.
		/// </summary>
		/// <returns>True if valid, otherwise returns false.</returns>
		public override bool Valid
		{
			get
			{
                // Event has no default, so a request without one is invalid. The null check must
                // come before Event.Valid.
                return base.Valid && Event != null && Event.Valid;
			}
		}
	}
}
