namespace Galsatix.AccountsApi.Client.Models.Dto
{
	using System.Collections.Generic;
	using System.Runtime.Serialization;

	/// <summary>
	/// PostBatchEventRequest.
	/// </summary>
	[DataContract]
	public class PostBatchEventRequest : ResourceBaseRequest
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="PostBatchEventRequest" /> class.
		/// </summary>
		public PostBatchEventRequest()
		{
			EventList = new List<Event>();
		}

		/// <summary>
		/// Gets or sets the events.
		/// </summary>
		/// <value>
		/// The events.
		/// </value>
		[DataMember]
		public List<Event> EventList { get; set; }

		/// <summary>
		/// Gets a value indicating whether this <see cref="ResourceBaseRequest" /> is valid.
		/// </summary>
		/// <returns>True if valid, otherwise returns false.</returns>
		public override bool Valid
		{
			get
			{
				// A null list fails, but an empty list passes because the loop never runs.
				var valid = base.Valid && EventList != null;

				if (valid)
				{
					foreach (var evt in EventList)
					{
						// Stops at the first invalid event. A null entry throws rather than
						// returning false.
						valid = evt.Valid;

						if (!valid)
						{
							break;
						}
					}
				}

				return valid;
			}
		}
	}
}
