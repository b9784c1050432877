namespace Galsatix.AccountsApi.Client.Models.Dto
{
	using System.Runtime.Serialization;

	/// <summary>
	/// ExportAccountsAsyncResponse.
	/// </summary>
	[DataContract]
	public partial class ExportAccountsAsyncResponse : ExportAsyncResponse
	{
	}
}
