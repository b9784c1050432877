namespace Galsatix.AccountsApi.Client.Models.Dto
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Represents the abstract base request class.
    /// </summary>
    [DataContract]
    public abstract class BaseRequest
	{
		/// <summary>
		/// Gets the request body.
		/// </summary>
		public abstract string RequestBody { get; }

		/// <summary>
		/// Determines whether is valid or not.
		/// </summary>
		/// <returns>True if valid, otherwise returns false.</returns>
		public abstract bool Valid { get; }
	}
}
