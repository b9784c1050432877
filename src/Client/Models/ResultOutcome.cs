using System.Runtime.Serialization;
using Galsatix.AccountsApi.Client.Models;

namespace Galsatix.AccountsApi.Client.Models
{
    /// <summary>
    /// Outcome and details of a given request.
    /// </summary>
    public partial class Result
    {
        /// <summary>
        /// An outcome value that indcates success or failure.
        /// 0 indicates successful, and any other value indicates failure.
        /// </summary>
        [DataMember]
        public int OutcomeValue { get; set; }
        /// <summary>
        /// A description that expands or clarifies on the outcome value.
        /// </summary>
        [DataMember]
        public string Details { get; set; }

        /// <summary>
        /// Default success object.
        /// </summary>
        public static Result Success
        {
            // A new Result on every read, so changes to one never reach later callers. Code stays
            // 0, so IsSuccess is true; equality ignores OutcomeValue.
            get { return new Result { OutcomeValue = 0, Details = "Success" }; }
        }
    }
}
