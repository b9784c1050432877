// Stand-in of the Galsatix Accounts API service (see StandInServer.cs): what it holds, in memory, and
// the answers it computes from what it is sent. Billing status is never paid or licensed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using Galsatix.AccountsApi.Client.Helpers;
using Galsatix.AccountsApi.Client.Models;
using Galsatix.AccountsApi.Client.Models.Dto;

namespace Galsatix.AccountsApi.StandIn
{
    public sealed class StandInAccount
    {
        public Account Account { get; set; }
        public ContactAccount Contact { get; set; }
        public string Password { get; set; }
        public Registration Registration { get; set; }
        public DateTime CreatedOn { get; set; }
        public string VerificationCode { get; set; }
    }

    public sealed class StandInStore
    {
        private const int TokenLifetimeSeconds = 3600;

        private readonly List<StandInAccount> _accounts = new List<StandInAccount>();
        private readonly Dictionary<string, (StandInAccount Account, DateTime ExpiresAt)> _accessTokens =
            new Dictionary<string, (StandInAccount, DateTime)>();
        private readonly Dictionary<string, StandInAccount> _refreshTokens = new Dictionary<string, StandInAccount>();
        private readonly List<(StandInAccount Account, string Kind, object Item)> _storedItems =
            new List<(StandInAccount, string, object)>();
        private readonly List<(StandInAccount Account, SalesforceQuote Quote)> _quotes = new List<(StandInAccount, SalesforceQuote)>();
        private readonly List<(StandInAccount Account, License License)> _importedLicenses = new List<(StandInAccount, License)>();
        private readonly Dictionary<Guid, ExportStatusResponse> _exportJobs = new Dictionary<Guid, ExportStatusResponse>();
        private int _nextId = 1000;

        public string BaseUrl { get; set; }

        public StandInAccount CreateAccount(string email, string password, string firstName, string lastName,
            string companyName, string countryIso2, AccountType type, bool enabled)
        {
            if (FindByEmail(email) != null)
                throw new StandInError(HttpStatusCode.Conflict, $"The e-mail address {email} is taken.");

            var now = DateTime.UtcNow;
            var account = new Account
            {
                AccountId = ++_nextId,
                AccountTypeId = (int)type,
                CompanyName = companyName,
                CreatedOnDate = now.ToString("o"),
                LastModifiedDate = now.ToString("o"),
                IsEnabled = enabled,
                KeysonlineCustomerId = 500000 + _nextId,
                CountryIso2 = countryIso2,
                CountryName = FindRegion(countryIso2)?.EnglishName
            };
            var contact = new ContactAccount
            {
                Id = ++_nextId,
                ContactId = _nextId,
                Account = account,
                FirstName = firstName,
                LastName = lastName,
                EmailAddress = email,
                CountryIso2 = countryIso2,
                CountryName = account.CountryName,
                IsEnabled = enabled,
                IsPrimary = true
            };
            account.PrimaryContactId = contact.ContactId;
            var registration = new Registration
            {
                Id = ++_nextId,
                EnduserAccountId = account.AccountId,
                BillingStatus = RegistrationBillingStatus.Trial,
                BillingStatusDateString = now.ToString("o"),
                Attributes = new ParameterCollection(),
                Licenses = new List<License>()
            };
            var created = new StandInAccount
            {
                Account = account, Contact = contact, Password = password, Registration = registration, CreatedOn = now
            };
            _accounts.Add(created);
            return created;
        }

        public StandInAccount AccountOfToken(string token)
        {
            return _accessTokens.TryGetValue(token, out var entry) && entry.ExpiresAt > DateTime.UtcNow ? entry.Account : null;
        }

        public string VerificationCodeOf(string email)
        {
            return FindByEmail(email)?.VerificationCode;
        }

        public AuthorizationResponse IssueToken(string grantType, string username, string password, string refreshToken, string clientId)
        {
            StandInAccount account;
            if (grantType == "password")
                account = SignIn(username, password, HttpStatusCode.BadRequest);
            else if (grantType == "refresh_token")
            {
                if (refreshToken == null || !_refreshTokens.Remove(refreshToken, out account))
                    throw new StandInError(HttpStatusCode.BadRequest, "The refresh token is not live.");
            }
            else
                throw new StandInError(HttpStatusCode.BadRequest, $"The grant type '{grantType}' is not supported.");

            var response = new AuthorizationResponse
            {
                AuthorizationToken = NewCode(),
                TokenType = "bearer",
                ExpiresIn = TokenLifetimeSeconds,
                RefreshToken = NewCode(),
                ExpiresAt = DateTime.UtcNow.AddSeconds(TokenLifetimeSeconds),
                AccountId = account.Account.AccountId,
                AccountName = account.Account.CompanyName,
                FirstName = account.Contact.FirstName,
                LastName = account.Contact.LastName,
                EmailAddress = account.Contact.EmailAddress,
                AuthorizedProductCode = account.Registration.Attributes.GetValueOrDefault("ProductCode")
            };
            _accessTokens[response.AuthorizationToken] = (account, response.ExpiresAt);
            _refreshTokens[response.RefreshToken] = account;
            return response;
        }

        public RegisterProductResponse RegisterProduct(string authorization, string productKey, RegisterProductRequest request)
        {
            if (!string.IsNullOrEmpty(productKey))
                throw new StandInError(HttpStatusCode.Forbidden, "The stand-in licence server makes and confirms no key.");

            const string basic = "Basic ";
            string credentials = null;
            if (authorization != null && authorization.StartsWith(basic, StringComparison.OrdinalIgnoreCase))
            {
                try { credentials = Encoding.UTF8.GetString(Convert.FromBase64String(authorization.Substring(basic.Length).Trim())); }
                catch (FormatException) { }
            }
            var separator = credentials?.IndexOf(':') ?? -1;
            var account = SignIn(separator < 0 ? null : credentials.Substring(0, separator),
                separator < 0 ? null : credentials.Substring(separator + 1), HttpStatusCode.Unauthorized);
            if (string.IsNullOrWhiteSpace(request.ProductCode))
                throw new StandInError(HttpStatusCode.BadRequest, "A product code is needed.");

            var registration = account.Registration;
            registration.ProductInstanceId = request.ProductInstanceId;
            registration.Attributes["ProductCode"] = request.ProductCode;
            registration.Attributes["ClientId"] = request.ClientId;
            return new RegisterProductResponse
            {
                Result = Result.New(ResultCode.Success, $"{request.ProductCode} registered to account {account.Account.AccountId}")
            };
        }

        public T AuthenticateUser<T>(string username, string password, T response) where T : AuthenticateUserResponse
        {
            var account = SignIn(username, password, HttpStatusCode.Unauthorized);
            response.AccountId = account.Account.AccountId;
            response.Contact = account.Contact;
            return response;
        }

        public SignInProductResponse SignInProduct(SignInProductRequest request)
        {
            var response = AuthenticateUser(request.Username, request.Password, new SignInProductResponse());
            response.Registration = CurrentRegistration(FindByEmail(request.Username));
            return response;
        }

        public SearchContactResponse SearchContacts(SearchContactRequest request)
        {
            var email = request.Email ?? request.EmailAddress;
            var matches = _accounts.Where(a =>
                    (string.IsNullOrWhiteSpace(email) || string.Equals(a.Contact.EmailAddress, email, StringComparison.OrdinalIgnoreCase))
                    && Contains(a.Contact.FirstName, request.FirstName)
                    && Contains(a.Contact.LastName, request.LastName)
                    && Contains(a.Account.CompanyName, request.CompanyName)
                    && (request.KeysOnlineCustomerId == null || a.Account.KeysonlineCustomerId == request.KeysOnlineCustomerId)
                    && (string.IsNullOrWhiteSpace(request.MultiCriteria)
                        || new[] { a.Contact.EmailAddress, a.Contact.FirstName, a.Contact.LastName, a.Account.CompanyName }
                            .Any(value => !string.IsNullOrEmpty(value) && Contains(value, request.MultiCriteria))))
                .Select(a => a.Contact)
                .ToList();

            var paging = request.PagingOption ?? new PagingOption();
            var size = paging.PageSize > 0 ? paging.PageSize : 10;
            return new SearchContactResponse
            {
                TotalItems = matches.Count,
                Contacts = matches.Skip((Math.Max(paging.PageNumber, 1) - 1) * size).Take(size).ToList()
            };
        }

        public SendPasswordResetCodeResponse SendPasswordResetCode(string email)
        {
            var account = FindByEmail(email)
                ?? throw new StandInError(HttpStatusCode.NotFound, $"No contact has the e-mail address {email}.");
            return new SendPasswordResetCodeResponse
            {
                AccountId = account.Account.AccountId,
                Result = Result.New(ResultCode.Success, $"A password reset code was sent to {account.Contact.EmailAddress}.")
            };
        }

        public GetAutoSignInUrlResponse GetAutoSignInUrl(StandInAccount account, string redirectUrlCode)
        {
            if (string.IsNullOrWhiteSpace(redirectUrlCode))
                throw new StandInError(HttpStatusCode.BadRequest, "A redirect URL code is needed.");
            return new GetAutoSignInUrlResponse
            {
                AccountId = account.Account.AccountId,
                Url = $"{BaseUrl}/AutoSignIn?RedirectUrlCode={Uri.EscapeDataString(redirectUrlCode)}&Code={NewCode()}"
            };
        }

        public CreateRegistrationResponse CreateRegistration(CreateRegistrationRequest request)
        {
            var contact = request.Contact;
            if (contact == null || string.IsNullOrWhiteSpace(contact.EmailAddress) || string.IsNullOrWhiteSpace(contact.UserIdentity?.Password))
                throw new StandInError(HttpStatusCode.BadRequest, "A contact with an e-mail address and a password is needed.");

            var account = CreateAccount(contact.EmailAddress, contact.UserIdentity.Password, contact.FirstName, contact.LastName,
                request.CompanyName, contact.CountryIso2, request.IsReseller ? AccountType.Reseller : AccountType.Enduser, true);
            account.Contact.City = contact.City;
            account.Contact.State = contact.State;
            account.Registration.ProductInstanceId = request.ProductInstanceId;
            account.Registration.ResellerAccountId = request.ResellerAccountId;
            account.Registration.DistributorAccountId = request.DistributorAccountId;
            account.Registration.Attributes["RegistrationTemplateCode"] = request.RegistrationTemplateCode;
            return new CreateRegistrationResponse
            {
                AccountId = account.Account.AccountId,
                Result = Result.New(ResultCode.Success, $"Trial registration {account.Registration.Id} created from {request.RegistrationTemplateCode}")
            };
        }

        public ModifyRegistrationResponse ModifyRegistration(StandInAccount account, string modificationCode, DateTime startDate)
        {
            var match = Regex.Match(modificationCode ?? "", @"^(?<product>[A-Z0-9-]+)_TRIAL(?<days>\d+)$", RegexOptions.IgnoreCase);
            if (!match.Success)
                throw new StandInError(HttpStatusCode.BadRequest, $"The modification code '{modificationCode}' is not known.");

            var product = match.Groups["product"].Value.ToUpperInvariant();
            var days = int.Parse(match.Groups["days"].Value);
            var start = startDate.ToUniversalTime();
            account.Registration.Licenses.Add(new License
            {
                Id = ++_nextId,
                LicenseStartDateString = start.ToString("o"),
                LicenseEndDateString = start.AddDays(days).ToString("o"),
                IsTrial = true,
                InternalKey = NewCode(),
                BillingStatus = LicenseBillingStatus.NotPaid,
                BillingStatusDateString = DateTime.UtcNow.ToString("o"),
                Product = new Product { Id = ++_nextId, Name = product, ProductCode = product },
                Attributes = new ParameterCollection { { "ModificationCode", modificationCode } }
            });
            return new ModifyRegistrationResponse
            {
                AccountId = account.Account.AccountId,
                Result = Result.New(ResultCode.Success, $"{days}-day trial licence of {product} added from {start:yyyy-MM-dd}")
            };
        }

        public Registration CurrentRegistration(StandInAccount account)
        {
            var registration = account.Registration;
            var now = DateTime.UtcNow;
            foreach (var license in registration.Licenses)
                license.IsExpired = license.LicenseEndDate.HasValue && license.LicenseEndDate.Value.ToUniversalTime() < now;
            registration.TimeOnBillingStatusString = XmlConvert.ToString(now - account.CreatedOn);
            return registration;
        }

        public GetRegistrationOverviewResponse GetOverview(StandInAccount account)
        {
            var registration = CurrentRegistration(account);
            return new GetRegistrationOverviewResponse
            {
                AccountId = account.Account.AccountId,
                RegistrationOverview = new RegistrationOverview
                {
                    Id = registration.Id,
                    ProductInstanceId = registration.ProductInstanceId,
                    EnduserAccountId = registration.EnduserAccountId,
                    ResellerAccountId = registration.ResellerAccountId,
                    DistributorAccountId = registration.DistributorAccountId,
                    BillingStatus = registration.BillingStatus,
                    BillingStatusDateString = registration.BillingStatusDateString,
                    TimeOnBillingStatusString = registration.TimeOnBillingStatusString,
                    Licenses = registration.Licenses.Select(license => new LicenseOverview
                    {
                        Id = license.Id,
                        LicenseStartDateString = license.LicenseStartDateString,
                        LicenseEndDateString = license.LicenseEndDateString,
                        IsTrial = license.IsTrial,
                        InternalKey = license.InternalKey,
                        BillingStatus = license.BillingStatus,
                        BillingStatusDateString = license.BillingStatusDateString,
                        Product = license.Product,
                        IsExpired = license.IsExpired
                    }).ToList()
                }
            };
        }

        /// <summary>
        /// Keeps the events or usage items sent. With a result list (a batch) each item gets its own result,
        /// negative when it is not valid; otherwise an item that is not valid refuses the whole call.
        /// </summary>
        public BaseResponse StoreItems<T>(StandInAccount account, IEnumerable<T> items, Func<T, bool> valid, string kind,
            BaseResponse response, List<Result> results)
        {
            var list = (items ?? throw new StandInError(HttpStatusCode.BadRequest, $"No {kind} list was sent.")).ToList();
            if (results == null && !list.All(valid))
                throw new StandInError(HttpStatusCode.BadRequest, $"An {kind} item is not valid.");

            var stored = 0;
            for (var i = 0; i < list.Count; i++)
            {
                if (valid(list[i]))
                {
                    _storedItems.Add((account, kind, list[i]));
                    stored++;
                    results?.Add(Result.New(ResultCode.Success, $"{kind} {i + 1} stored"));
                }
                else
                    results?.Add(Result.New(ResultCode.InvalidParameter, $"{kind} {i + 1} is not valid"));
            }
            var total = _storedItems.Count(entry => entry.Account == account && entry.Kind == kind);
            response.Result = Result.New(ResultCode.Success, $"{stored} of {list.Count} {kind} items stored; the account has {total}");
            return response;
        }

        public GetPurchaseUrlResponse GetPurchaseUrl(StandInAccount account, string productCode)
        {
            if (string.IsNullOrWhiteSpace(productCode))
                throw new StandInError(HttpStatusCode.BadRequest, "A product code header is needed.");
            var url = $"{BaseUrl}/Purchase/Buy?AccountId={account.Account.AccountId}&ProductCode={Uri.EscapeDataString(productCode)}";
            return new GetPurchaseUrlResponse { AccountId = account.Account.AccountId, PurchaseUrl = url, Url = url, UrlType = UrlType.SalesPage };
        }

        public QueueQuoteResponse QueueQuote(StandInAccount account, SalesforceQuote quote)
        {
            if (string.IsNullOrWhiteSpace(quote?.QuoteNumber))
                throw new StandInError(HttpStatusCode.BadRequest, "A quote number is needed.");
            _quotes.Add((account, quote));
            return new QueueQuoteResponse
            {
                AccountId = account.Account.AccountId,
                Result = Result.New(ResultCode.Success,
                    $"Quote {quote.QuoteNumber} queued; the account has {_quotes.Count(entry => entry.Account == account)}")
            };
        }

        public GetGeoLocationResponse GetGeoLocation(StandInAccount account, string ipAddress)
        {
            var contact = Locate(account, ipAddress);
            return new GetGeoLocationResponse
            {
                AccountId = account.Account.AccountId,
                GeoLocation = new Client.Models.GeoLocation
                {
                    City = contact.City, Region = contact.State, CountryCode = contact.CountryIso2, CountryName = contact.CountryName
                },
                Location = new Client.Models.Dto.GeoLocation { City = contact.City, State = contact.State, CountryIso2 = contact.CountryIso2 }
            };
        }

        public LookupCountryResponse LookupCountry(StandInAccount account, string countryName, string ipAddress)
        {
            var region = !string.IsNullOrWhiteSpace(countryName) ? FindRegion(countryName)
                : !string.IsNullOrWhiteSpace(ipAddress) ? FindRegion(Locate(account, ipAddress).CountryIso2)
                : null;
            if (region == null)
                throw new StandInError(HttpStatusCode.NotFound, $"No country matches '{countryName ?? ipAddress}'.");

            return new LookupCountryResponse
            {
                AccountId = account.Account.AccountId,
                Id = region.GeoId,
                ConventionalShortForm = region.EnglishName,
                LocalShortForm = region.NativeName,
                IsoAlpha2 = region.TwoLetterISORegionName,
                IsoAlpha3 = region.ThreeLetterISORegionName,
                DefaultCurrency = region.ISOCurrencySymbol,
                LocalizedCountries = new List<LocalizedCountry>
                {
                    new LocalizedCountry { CountryIso2 = region.TwoLetterISORegionName, CountryName = region.EnglishName, IsPreferred = true },
                    new LocalizedCountry { CountryIso2 = region.TwoLetterISORegionName, CountryName = region.NativeName }
                }
            };
        }

        public LicensesResponse ImportLicenses(StandInAccount account, string json)
        {
            var licenses = (json ?? "").TrimStart().StartsWith("[") ? Serializer.Deserialize<List<License>>(json) : null;
            if (licenses == null)
                throw new StandInError(HttpStatusCode.BadRequest, "The JSONString is not a JSON array of licences.");
            foreach (var license in licenses)
            {
                if (license.Id == 0)
                    license.Id = ++_nextId;
                _importedLicenses.Add((account, license));
            }
            return new LicensesResponse
            {
                AccountId = account.Account.AccountId,
                Result = Result.New(ResultCode.Success, $"{licenses.Count} licences imported")
            };
        }

        public ExportAccountsAsyncResponse ExportAccounts(StandInAccount account, ExportAccountsAsyncRequest request)
        {
            var types = (int)(request.AccountType ?? request.IncludeAccountTypes);
            var accounts = _accounts
                .Where(a => (types == 0 || (types & a.Account.AccountTypeId) != 0)
                            && Within(a.CreatedOn, request.MinimumCreatedOn, request.MaximumCreatedOn)
                            && Within(a.CreatedOn, request.LastModifiedDateStart, request.LastModifiedDateEnd))
                .Select((a, i) => new ExportAccount
                {
                    ReportAccountId = i + 1, AccountId = a.Account.AccountId, Status = Client.Models.Dto.ExportStatus.CompletedSuccess
                })
                .ToList();
            var job = StartExport(account, accounts, null);
            return new ExportAccountsAsyncResponse
            {
                AccountId = account.Account.AccountId, JobUniqueId = job, ResourcePath = $"/Report/Download/{job}", Timestamp = DateTime.UtcNow
            };
        }

        public ExportLicensesAsyncResponse ExportLicenses(StandInAccount account, ExportLicensesAsyncRequest request)
        {
            var licenses = _importedLicenses
                .Where(entry => (request.RelatedCustomerId == null || entry.Account.Account.KeysonlineCustomerId == request.RelatedCustomerId)
                                && Within(entry.License.LicenseStartDate, request.MinimumCreatedOn, request.MaximumCreatedOn)
                                && Within(entry.License.LicenseStartDate, request.LastModifiedDateStart, request.LastModifiedDateEnd))
                .Select((entry, i) => new ExportLicense
                {
                    ReportLicenseId = i + 1, AccountId = entry.Account.Account.AccountId, LicenseId = entry.License.Id,
                    Status = Client.Models.Dto.ExportStatus.CompletedSuccess
                })
                .ToList();
            var job = StartExport(account, null, licenses);
            return new ExportLicensesAsyncResponse
            {
                AccountId = account.Account.AccountId, JobUniqueId = job, ResourcePath = $"/Report/Download/{job}", Timestamp = DateTime.UtcNow
            };
        }

        public ExportStatusResponse ExportStatus(StandInAccount account, Guid jobUniqueId)
        {
            return _exportJobs.TryGetValue(jobUniqueId, out var job) && job.AccountId == account.Account.AccountId
                ? job
                : throw new StandInError(HttpStatusCode.NotFound, $"No export job {jobUniqueId}.");
        }

        public CreatePartnerApplicationResponse CreatePartnerApplication(CreatePartnerApplicationRequest request)
        {
            if (string.IsNullOrWhiteSpace(request.Email) || string.IsNullOrWhiteSpace(request.Password))
                throw new StandInError(HttpStatusCode.BadRequest, "An e-mail address and a password are needed.");

            var account = CreateAccount(request.Email, request.Password, request.FirstName, request.LastName,
                request.CompanyName, request.CountryIso2, AccountType.Reseller, false);
            account.Account.Currency = request.Currency;
            account.Account.WebsiteUrl = request.WebsiteUrl;
            account.Contact.City = request.City;
            account.Contact.State = request.State;
            account.VerificationCode = NewCode().Substring(0, 8).ToUpperInvariant();
            Console.WriteLine($"Partner application {account.Account.AccountId} ({request.Email}): verification code {account.VerificationCode}");
            return new CreatePartnerApplicationResponse
            {
                AccountId = account.Account.AccountId, KeysOnlineCustomerId = account.Account.KeysonlineCustomerId
            };
        }

        public ActivatePartnerApplicationResponse ActivatePartnerApplication(string verificationCode)
        {
            var account = _accounts.FirstOrDefault(a => a.VerificationCode != null && a.VerificationCode == verificationCode)
                ?? throw new StandInError(HttpStatusCode.NotFound, "The verification code is not known.");
            account.VerificationCode = null;
            account.Account.IsEnabled = true;
            account.Contact.IsEnabled = true;
            account.Account.LastModifiedDate = DateTime.UtcNow.ToString("o");
            return new ActivatePartnerApplicationResponse { AccountId = account.Account.AccountId };
        }

        private Guid StartExport(StandInAccount account, List<ExportAccount> accounts, List<ExportLicense> licenses)
        {
            var job = Guid.NewGuid();
            var now = DateTime.UtcNow;
            foreach (var item in accounts ?? new List<ExportAccount>())
                (item.QueuedOn, item.ReportedOn, item.ResourcePath) = (now, now, $"/Report/Download/{job}");
            foreach (var item in licenses ?? new List<ExportLicense>())
                (item.QueuedOn, item.ReportedOn, item.ResourcePath) = (now, now, $"/Report/Download/{job}");
            _exportJobs[job] = new ExportStatusResponse
            {
                AccountId = account.Account.AccountId,
                Status = JobStatus.Ready,
                Url = $"{BaseUrl}/Report/Download/{job}",
                Accounts = accounts,
                Licenses = licenses
            };
            return job;
        }

        private ContactAccount Locate(StandInAccount account, string ipAddress)
        {
            if (!IPAddress.TryParse(ipAddress ?? "", out var address))
                throw new StandInError(HttpStatusCode.BadRequest, $"'{ipAddress}' is not an IP address.");
            if (address.IsIPv4MappedToIPv6)
                address = address.MapToIPv4();
            var bytes = address.GetAddressBytes();
            var local = IPAddress.IsLoopback(address)
                || (address.AddressFamily == AddressFamily.InterNetwork
                    && (bytes[0] == 10 || (bytes[0] == 172 && bytes[1] >= 16 && bytes[1] < 32) || (bytes[0] == 192 && bytes[1] == 168)))
                || address.IsIPv6UniqueLocal || address.IsIPv6SiteLocal;
            if (!local)
                throw new StandInError(HttpStatusCode.NotFound, $"No GeoIP data for {address} is served by the stand-in.");
            return account.Contact;
        }

        private static RegionInfo FindRegion(string nameOrCode)
        {
            if (string.IsNullOrWhiteSpace(nameOrCode))
                return null;
            return CultureInfo.GetCultures(CultureTypes.SpecificCultures)
                .Select(culture =>
                {
                    try { return new RegionInfo(culture.Name); }
                    catch (ArgumentException) { return null; }
                })
                .FirstOrDefault(region => region != null && new[]
                    {
                        region.TwoLetterISORegionName, region.ThreeLetterISORegionName, region.EnglishName, region.NativeName
                    }
                    .Any(name => string.Equals(name, nameOrCode.Trim(), StringComparison.OrdinalIgnoreCase)));
        }

        private StandInAccount SignIn(string username, string password, HttpStatusCode refusal)
        {
            var account = FindByEmail(username);
            if (account == null || password == null || account.Password != password)
                throw new StandInError(refusal, "The user name or password is incorrect.");
            if (!account.Account.IsEnabled)
                throw new StandInError(refusal, "The account is not activated.");
            return account;
        }

        private StandInAccount FindByEmail(string email)
        {
            return string.IsNullOrWhiteSpace(email)
                ? null
                : _accounts.FirstOrDefault(a => string.Equals(a.Contact.EmailAddress, email.Trim(), StringComparison.OrdinalIgnoreCase));
        }

        private static bool Contains(string value, string part)
        {
            return string.IsNullOrWhiteSpace(part) || (value ?? "").IndexOf(part.Trim(), StringComparison.OrdinalIgnoreCase) >= 0;
        }

        private static bool Within(DateTime? value, DateTime? from, DateTime? to)
        {
            var at = value?.ToUniversalTime();
            return (from == null || at >= from.Value.ToUniversalTime()) && (to == null || at <= to.Value.ToUniversalTime());
        }

        private static string NewCode()
        {
            return Guid.NewGuid().ToString("N");
        }
    }
}
