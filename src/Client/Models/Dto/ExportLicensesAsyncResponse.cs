namespace Galsatix.AccountsApi.Client.Models.Dto
{
	using System.Runtime.Serialization;

	/// <summary>
	/// ExportLicensesAsyncResponse.
	/// </summary>
	[DataContract]
	public partial class ExportLicensesAsyncResponse : ExportAsyncResponse
	{
	}
}
