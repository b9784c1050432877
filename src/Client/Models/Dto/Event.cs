namespace Galsatix.AccountsApi.Client.Models.Dto
{
	using System;
	using System.Runtime.Serialization;

	/// <summary>
	/// Event.
	/// </summary>
	[DataContract]
	public class Event
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Event" /> class.
		/// </summary>
		public Event()
		{
			// Set here so a new event passes the null check in Valid without the caller assigning
			// parameters.
			EventParameters = new ParameterCollection();
		}

		/// <summary>
		/// Gets or sets the product instance id.
		/// </summary>
		/// <value>
		/// The product instance id.
		/// </value>
		[DataMember]
		public string ProductInstanceId { get; set; }

		/// <summary>
		/// Gets or sets the client id.
		/// </summary>
		/// <value>
		/// The client id.
		/// </value>
		[DataMember]
		public string ClientId { get; set; }

		/// <summary>
		/// Gets or sets the group id.
		/// </summary>
		/// <value>
		/// The group id.
		/// </value>
		[DataMember]
		public string GroupId { get; set; }

		/// <summary>
		/// Gets or sets the event date.
		/// </summary>
		/// <value>
		/// The event date.
		/// </value>
		[DataMember]
		public DateTime EventDate { get; set; }

		/// <summary>
		/// Gets or sets the event parameters.
		/// </summary>
		/// <value>
		/// The event parameters.
		/// </value>
		[DataMember]
		public ParameterCollection EventParameters { get; set; }

		/// <summary>
		/// Gets a value indicating whether this <see cref="Event" /> is valid.
		/// </summary>
		/// <value>
		///   <c>true</c> if valid; otherwise, <c>false</c>.
		/// </value>
		public bool Valid
		{
			get
			{
				// An unset EventDate keeps its default of DateTime.MinValue, so that value counts
				// as missing. GroupId is not checked. The parameter collection may be empty but
				// not null.
				return EventParameters != null && !string.IsNullOrWhiteSpace(ProductInstanceId) && !string.IsNullOrWhiteSpace(ClientId) && EventDate != DateTime.MinValue;
			}
		}
	}
}
