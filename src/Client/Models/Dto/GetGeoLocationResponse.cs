namespace Galsatix.AccountsApi.Client.Models.Dto
{
	using System.Runtime.Serialization;

	/// <summary>
	/// GetGeoLocationResponse.
	/// </summary>
	[DataContract]
	public partial class GetGeoLocationResponse : ResourceBaseResponse
	{
		/// <summary>
		/// Gets or sets the geolocation.
		/// </summary>
		/// <value>
		/// The geolocation.
		/// </value>
		[DataMember]
		public Models.GeoLocation GeoLocation { get; set; }
	}
}
