/*
 * Posts usage records singly, as a batch or by upload, from a request object or from bare Usage
 * data. The request classes validate each Usage through its Valid property.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Galsatix.AccountsApi.Client.Models.Dto;

namespace Galsatix.AccountsApi.Client.Interfaces
{
    public interface IUsage
    {
        Task<PostSingleUsageResponse> PostSingleUsageAsync(PostSingleUsageRequest request);
        Task<PostSingleUsageResponse> PostSingleUsageAsync(Usage usage);
        Task<PostBatchUsageResponse> PostBatchUsageAsync(PostBatchUsageRequest request);
        Task<PostBatchUsageResponse> PostBatchUsageAsync(List<Usage> usageList);
        Task<UploadUsageResponse> UploadUsageAsync(UploadUsageRequest request);
        Task<UploadUsageResponse> UploadUsageAsync(List<Usage> usageList);
    }
}
