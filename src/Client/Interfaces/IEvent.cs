/*
 * Sends events singly, as a batch or by upload. Each call accepts either its request object or the
 * bare event data.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Galsatix.AccountsApi.Client.Models.Dto;

namespace Galsatix.AccountsApi.Client.Interfaces
{
    public interface IEvent
    {
        Task<PostSingleEventResponse> PostSingleEventAsync(PostSingleEventRequest request);
        Task<PostSingleEventResponse> PostSingleEventAsync(Event e);
        Task<PostBatchEventResponse> PostBatchEventAsync(PostBatchEventRequest request);
        Task<PostBatchEventResponse> PostBatchEventAsync(List<Event> eventList);
        /// <summary>
        /// Takes the same list type as PostBatchEventAsync but returns an UploadEventsResponse.
        /// </summary>
        Task<UploadEventsResponse> UploadEventsAsync(UploadEventsRequest request);
        Task<UploadEventsResponse> UploadEventsAsync(List<Event> eventList);
    }
}
