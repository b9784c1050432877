namespace Galsatix.AccountsApi.Client.Models.Dto
{
	using System.Runtime.Serialization;

	/// <summary>
	/// GetGeoLocationResponse.
	/// </summary>
	[DataContract]
	public class GetGeoLocationResponse : ResourceBaseResponse
	{
		/// <summary>
		/// Gets or sets the geolocation.
		/// </summary>
		/// <value>
		/// The geolocation.
		/// </value>
		[DataMember]
		public GeoLocation GeoLocation { get; set; }
	}
}
