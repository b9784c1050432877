/*
 * Registers a product by credentials or by product key, optionally authorizing in the same call.
 */
using System;
using System.Threading.Tasks;
using Galsatix.AccountsApi.Client.Models;
using Galsatix.AccountsApi.Client.Models.Dto;

namespace Galsatix.AccountsApi.Client.Interfaces
{
    public interface IRegisterProduct
    {
        Task<RegisterProductResponse> RegisterProductAsync(RegisterProductRequest request);
        Task<RegisterProductResponse> RegisterProductAsync(String username, String password, String productCode = null);
        Task<RegisterProductResponse> RegisterProductWithProductKeyAsync(string productKey, String productCode);
        /// <summary>
        /// Returns an AuthorizationResponse rather than a RegisterProductResponse; productCode is
        /// optional, as in RegisterProductAsync.
        /// </summary>
        Task<AuthorizationResponse> RegisterProductAndAuthorizeAsync(string username, string password, string productCode = null);
    }
}
