namespace Galsatix.AccountsApi.Client.Models.Dto
{
	using System;
	using System.Runtime.Serialization;

	/// <summary>
	/// Represents the abstract base response class.
	/// </summary>
	[DataContract]
	public abstract class BaseResponse
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="BaseResponse" /> class.
		/// </summary>
		public BaseResponse()
		{
			// Every response starts as positive, so one that never sets a result reads as success.
			Result = Result.Positive();
		}

		/// <summary>
		/// Gets or sets the result.
		/// </summary>
		/// <value>
		/// The result.
		/// </value>
		[DataMember]
		public Result Result { get; set; }

		/// <summary>
		/// Gets or sets the service date time string.
		/// </summary>
		/// <value>The service date time string.</value>
		[DataMember(Name = "ServiceDateTime")]
		public string ServiceDateTimeString { get; set; }

		/// <summary>
		/// Gets the service date time.
		/// </summary>
		public DateTime? ServiceDateTime
		{
			get
			{
				var serviceDateTime = new DateTime();

				// Empty, whitespace or unparseable text gives null rather than a default date.
				// Parsing uses the current culture.
				if (!string.IsNullOrWhiteSpace(ServiceDateTimeString) && DateTime.TryParse(ServiceDateTimeString, out serviceDateTime))
				{
					return serviceDateTime;
				}

				return null;
			}
		}
	}
}
