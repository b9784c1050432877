/*
 * Gets a purchase URL from a request, from an explicit authorization token or with no argument.
 * The response's UrlType tells which kind of page the URL points to.
 */
using System;
using System.Threading.Tasks;
using Galsatix.AccountsApi.Client.Models.Dto;

namespace Galsatix.AccountsApi.Client.Interfaces
{
    public interface IPurchase
    {
        Task<GetPurchaseUrlResponse> GetPurchaseUrlAsync(GetPurchaseUrlRequest request);
        Task<GetPurchaseUrlResponse> GetPurchaseUrlAsync(String authorizationToken);
        Task<GetPurchaseUrlResponse> GetPurchaseUrlAsync();
    }
}
