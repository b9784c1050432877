/*
 * Queues a quote from a QueueQuoteRequest.
 */
using System.Threading.Tasks;
using Galsatix.AccountsApi.Client.Models.Dto;

namespace Galsatix.AccountsApi.Client.Interfaces
{
    public interface ISalesforce
    {
        Task<QueueQuoteResponse> QueueQuoteAsync(QueueQuoteRequest request);
    }
}
