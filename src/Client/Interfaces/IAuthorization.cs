/*
 * Obtains and refreshes authorization tokens. Each call has a request-object form and a shorthand
 * that takes only the credentials or the refresh token.
 */
using System;
using System.Threading.Tasks;
using Galsatix.AccountsApi.Client.Models.Dto;

namespace Galsatix.AccountsApi.Client.Interfaces
{
    public interface IAuthorization
    {
        Task<AuthorizationResponse> AuthorizeAsync(AuthorizationRequest request);
        Task<AuthorizationResponse> AuthorizeAsync(String username, String password);
        Task<RefreshAuthorizationResponse> RefreshAuthorizationAsync(RefreshAuthorizationRequest request);
        Task<RefreshAuthorizationResponse> RefreshAuthorizationAsync(String refreshToken);
    }
}
