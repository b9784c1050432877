/*
 * Contact operations: authenticating a user, signing in a product, searching contacts, sending
 * password reset codes, getting an auto sign-in URL and reading the current contact. Each call
 * pairs a request-object form with a shorthand that takes only its main values, or none for the
 * current contact.
 */
using System;
using System.Threading.Tasks;
using Galsatix.AccountsApi.Client.Models.Dto;

namespace Galsatix.AccountsApi.Client.Interfaces
{
    public interface IContact
    {
        Task<AuthenticateUserResponse> AuthenticateUserAsync(AuthenticateUserRequest request);
        Task<AuthenticateUserResponse> AuthenticateUserAsync(String username, String password);
        Task<SignInProductResponse> SignInProductAsync(SignInProductRequest request);
        Task<SignInProductResponse> SignInProductAsync(String username, String password);
        Task<SearchContactResponse> SearchContactAsync(SearchContactRequest request);
        Task<SearchContactResponse> SearchContactAsync(string emailAddress);
        /// <summary>
        /// Searches by the customer identifier as a 64-bit number instead of by email address.
        /// </summary>
        Task<SearchContactResponse> SearchContactAsync(long keysOnlineCustomerId);

        Task<SendPasswordResetCodeResponse> SendPasswordResetCodeAsync(SendPasswordResetCodeRequest request);
        Task<SendPasswordResetCodeResponse> SendPasswordResetCodeAsync(String emailAddress);
        Task<GetAutoSignInUrlResponse> GetAutoSignInUrlAsync(GetAutoSignInUrlRequest request);
        Task<GetAutoSignInUrlResponse> GetAutoSignInUrlAsync(String redirectionUrlCode);
        Task<GetCurrentContactResponse> GetCurrentContactAsync(GetCurrentContactRequest request);
        Task<GetCurrentContactResponse> GetCurrentContactAsync();
    }
}
