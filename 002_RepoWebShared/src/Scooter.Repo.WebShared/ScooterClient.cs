/*
 * Exposes a JSON-over-HTTP API as typed async methods, one per remote operation. Each public
 * method builds or receives a request object and passes it, with an endpoint URL from Consts, to
 * the private generic PostAsync. PostAsync serializes the request with Newtonsoft.Json, POSTs it,
 * and deserializes the reply into that method's response type. All calls share one HttpClient per
 * instance, so they share its timeout and may run concurrently. The login methods,
 * GetAllFreeDevices and GetAreas add Consts.SecretHash to the request; the other calls send only
 * the identity data the caller supplies. A non-success HTTP status is reported as a default (null)
 * result, not as an exception.
 */
using Newtonsoft.Json;
using Scooter.Repo.WebShared.Tools;
using Scooter.Repo.WebShared.WebServices.AdminService;
using Scooter.Repo.WebShared.WebServices.Common;
using Scooter.Repo.WebShared.WebServices.DeviceService;
using Scooter.Repo.WebShared.WebServices.DeviceService.BuySubscriptionByCreditCard;
using Scooter.Repo.WebShared.WebServices.DeviceService.GetCurrentSubscription;
using Scooter.Repo.WebShared.WebServices.DeviceService.GetDeviceIdByNumber;
using Scooter.Repo.WebShared.WebServices.DeviceService.GetNearDevice;
using Scooter.Repo.WebShared.WebServices.DeviceService.GetUserUsingHistory;
using Scooter.Repo.WebShared.WebServices.DeviceService.GetUsingHistoryDetails;
using Scooter.Repo.WebShared.WebServices.DeviceService.LockDevice;
using Scooter.Repo.WebShared.WebServices.DeviceService.ParkingDevice;
using Scooter.Repo.WebShared.WebServices.DeviceService.ReservationDevice;
using Scooter.Repo.WebShared.WebServices.DeviceService.RunAfterParkingDevice;
using Scooter.Repo.WebShared.WebServices.DeviceService.UnlockDevice;
using Scooter.Repo.WebShared.WebServices.LogedUserService;
using Scooter.Repo.WebShared.WebServices.LogedUserService.ChangePhoneNumber;
using Scooter.Repo.WebShared.WebServices.LogedUserService.ChangePhoneNumberPin;
using Scooter.Repo.WebShared.WebServices.LogedUserService.GetAddedFilesCount;
using Scooter.Repo.WebShared.WebServices.LogedUserService.GetInvoiceFile;
using Scooter.Repo.WebShared.WebServices.LogedUserService.GetInvoiceHistory;
using Scooter.Repo.WebShared.WebServices.PublicService;
using Scooter.Repo.WebShared.WebServices.PublicService.GetAreas;
using Scooter.Repo.WebShared.WebServices.UserService;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace Scooter.Repo.WebShared
{
    /// <summary>
    /// Holds no per-user state. Every method takes the caller's identity or full request and sends
    /// it, so one instance can serve different users as long as each call supplies its own
    /// LogedUser or Identity.
    /// </summary>
    public class ScooterClient
    {
        /// <summary>
        /// TimeSpan(0, 2, 30) is 2 minutes 30 seconds, or 150 seconds. A call that takes longer is
        /// cancelled, and its task faults with a TaskCanceledException instead of returning
        /// default. No BaseAddress is set, so every Consts URL passed in must be absolute, or
        /// HttpClient throws before sending.
        /// </summary>
        private readonly HttpClient _client = new HttpClient { Timeout = new TimeSpan(0, 2, 30) };

        /// <summary>
        /// T is the response type and T2 the request type, and callers pass them explicitly in that
        /// order. The result is the deserialized body on a 2xx status and default(T) otherwise.
        /// Network failures and timeouts are not caught here, so they reach the caller as
        /// exceptions rather than as a null result.
        /// </summary>
        private async Task<T> PostAsync<T,T2>(T2 request, string restApiUrl)
        {
            // Uses Newtonsoft's default settings, so null properties are written as JSON null
            // rather than omitted. When the request is a bare LogedUser, its properties form the
            // top-level JSON object with no wrapper.
            string json = JsonConvert.SerializeObject(request);

            // The content type must be application/json with UTF-8 so the server parses the body
            // as JSON. Without it, the body would go out as text/plain.
            var content = new StringContent(json, Encoding.UTF8, "application/json");
            // The using disposes the response after the body has been read. The body is read
            // before the method returns, so disposing it here is safe.
            using var response = await _client.PostAsync(restApiUrl, content);
            // Only 2xx statuses count as success. A 400 or 500 response goes to the else branch
            // even if its body holds error details, and that body is never read.
            if (response.IsSuccessStatusCode)
            {
                string readResult = await response.Content.ReadAsStringAsync();
                // A success body of the literal null also deserializes to null for reference
                // types. In that case the caller sees the same result as an HTTP failure and
                // cannot tell the two apart.
                return JsonConvert.DeserializeObject<T>(readResult);
            }
            else
            {
                // For the reference response types used here, default(T) is null. Every caller
                // must null-check the awaited result before reading fields such as error info.
                return default(T);
            }               

        }

        /// <summary>
        /// The password hash is forwarded as given, and no hashing happens in this class.
        /// SecretHash is added here, so callers never set it themselves.
        /// </summary>
        public Task<LoginResponse> LoginByAdmin(string email, string md5, DeviceStruct deviceStruct)
        {
            LoginByAdminRequest request = new LoginByAdminRequest
            {
                UserEmail = email,
                UserPassHash = md5,
                DeviceStruct = deviceStruct,
                SecretHash=Consts.SecretHash
            };
            return PostAsync<LoginResponse, LoginByAdminRequest>(request, Consts.RestApiLoginByAdminUrl);
        }

        /// <summary>
        /// Admin calls put the identity in a property named Identity, while user calls use
        /// LogedUser. The JSON field name therefore differs between the two groups of endpoints.
        /// </summary>
        public Task<AdminGetDeviceInfoResponse> AdminGetDeviceInfo(LogedUser identity,string deviceNumber)
        {
            AdminGetDeviceInfoRequest request = new AdminGetDeviceInfoRequest
            {
                Identity = identity,
                DeviceNumber= deviceNumber
               
            };
            return PostAsync<AdminGetDeviceInfoResponse, AdminGetDeviceInfoRequest>(request, Consts.RestApiAdminGetDeviceInfoUrl);
        }

        /// <summary>
        /// Sends only the identity. Any filtering of the device list is done by the server.
        /// </summary>
        public Task<AdminGetDevicesResponse> AdminGetDevices(LogedUser identity)
        {
            AdminGetDevicesRequest request = new AdminGetDevicesRequest
            {
                Identity = identity
            };
            return PostAsync<AdminGetDevicesResponse, AdminGetDevicesRequest>(request, Consts.RestApiAdminGetDevicesUrl);
        }

        /// <summary>
        /// The device is addressed by its number string, not by a numeric id. AdminGetRentalSummary
        /// and AdminRentDevice take integer ids instead.
        /// </summary>
        public Task<AdminStopUsingResponse> AdminStopUsing(LogedUser identity, string deviceNumber)
        {
            AdminStopUsingRequest request = new AdminStopUsingRequest
            {
                Identity = identity,
                DeviceNumber = deviceNumber

            };
            return PostAsync<AdminStopUsingResponse, AdminStopUsingRequest>(request, Consts.RestApiAdminStopUsingUrl);
        }

        /// <summary>
        /// Looks the user up by the pesel value. The string is sent unchanged, and no format check
        /// happens here.
        /// </summary>
        public Task<AdminGetUserInfoResponse> AdminGetUserInfo(LogedUser identity, string pesel)
        {
            AdminGetUserInfoRequest request = new AdminGetUserInfoRequest
            {
                Identity = identity,
                Pesel = pesel

            };
            return PostAsync<AdminGetUserInfoResponse, AdminGetUserInfoRequest>(request, Consts.RestApiAdminGetUserInfoUrl);
        }


        /// <summary>
        /// Both ids are ints. This method does not check them, so a zero or negative id is sent
        /// unchanged.
        /// </summary>
        public Task<AdminGetRentalSummaryResponse> AdminGetRentalSummary(LogedUser identity, int userId, int deviceId)
        {
            AdminGetRentalSummaryRequest request = new AdminGetRentalSummaryRequest
            {
                Identity = identity,
                UserId = userId,
                DeviceId = deviceId
            };
            return PostAsync<AdminGetRentalSummaryResponse, AdminGetRentalSummaryRequest>(request, Consts.RestApiAdminGetRentalSummaryUrl);
        }

        /// <summary>
        /// Carries four ints alongside the identity. None of them is checked here; the server alone
        /// decides whether the combination is valid.
        /// </summary>
        public Task<AdminRentDeviceResponse> AdminRentDevice(LogedUser identity, int userId, int deviceId, int packageId, int tourId)
        {
            AdminRentDeviceRequest request = new AdminRentDeviceRequest
            {
                Identity = identity,
                UserId = userId,
                DeviceId = deviceId,
                PackageId = packageId,
                TourId = tourId
            };
            return PostAsync<AdminRentDeviceResponse, AdminRentDeviceRequest>(request, Consts.RestApiAdminRentDeviceUrl);
        }


        /// <summary>
        /// Mirrors AdminStartService. The two differ only in request type and endpoint URL, and
        /// both take the device number as a string.
        /// </summary>
        public Task<AdminStopServiceResponse> AdminStopService(LogedUser identity, string deviceNumber)
        {
            AdminStopServiceRequest request = new AdminStopServiceRequest
            {
                Identity = identity,
                DeviceNumber= deviceNumber
            };
            return PostAsync<AdminStopServiceResponse, AdminStopServiceRequest>(request, Consts.RestApiAdminStopServiceUrl);
        }


        public Task<AdminStartServiceResponse> AdminStartService(LogedUser identity, string deviceNumber)
        {
            AdminStartServiceRequest request = new AdminStartServiceRequest
            {
                Identity = identity,
                DeviceNumber = deviceNumber
            };
            return PostAsync<AdminStartServiceResponse, AdminStartServiceRequest>(request, Consts.RestApiAdminStartServiceUrl);
        }

        /// <summary>
        /// Takes a fully built request and sends it as is. The caller must fill in the identity,
        /// and no SecretHash is added.
        /// </summary>
        public Task<AdminSaveUserInfoResponse> AdminSaveUserInfo(AdminSaveUserInfoRequest request)
        {
            return PostAsync<AdminSaveUserInfoResponse, AdminSaveUserInfoRequest>(request, Consts.RestApiAdminSaveUserInfoUrl);
        }



        /// <summary>
        /// One field carries either an email or a phone number. The server, not this method,
        /// decides which one it is.
        /// </summary>
        public Task<LoginResponse> LoginByEmailOrPhone(string emailOrPhone, string md5, DeviceStruct deviceStruct)
        {
            LoginByEmailOrPhoneRequest request = new LoginByEmailOrPhoneRequest
            {
                UserEmailOrPhone = emailOrPhone,
                UserPassHash = md5,
                DeviceStruct = deviceStruct,
                SecretHash = Consts.SecretHash
            };
            return PostAsync<LoginResponse, LoginByEmailOrPhoneRequest>(request, Consts.RestApiLoginByEmailOrPhoneUrl);
        }


        /// <summary>
        /// Built the same way as LoginByEmailOrPhone, but the field is named UserEmail and the
        /// request goes to a separate endpoint.
        /// </summary>
        public Task<LoginResponse> LoginByEmail(string userEmail, string passwordHash, DeviceStruct deviceStruct)
        {
            LoginByEmailRequest request = new LoginByEmailRequest
            {
                UserEmail = userEmail,
                UserPassHash = passwordHash,
                DeviceStruct = deviceStruct,
                SecretHash = Consts.SecretHash
            };
            return PostAsync<LoginResponse, LoginByEmailRequest>(request, Consts.RestApiLoginByEmailUrl);
        }


        /// <summary>
        /// The phone number is sent as a raw string. No normalization of spaces or prefixes happens
        /// here.
        /// </summary>
        public Task<LoginResponse> LoginByPhone(string userPhoneNumber, string passwordHash, DeviceStruct deviceStruct)
        {
            LoginByPhoneNumberRequest request = new LoginByPhoneNumberRequest
            {
                UserPhoneNumber = userPhoneNumber,
                UserPassHash = passwordHash,
                DeviceStruct = deviceStruct,
                SecretHash = Consts.SecretHash
            };
            return PostAsync<LoginResponse, LoginByPhoneNumberRequest>(request, Consts.RestApiLoginByPhoneNumberUrl);
        }

        /// <summary>
        /// Needs no password hash. The external token and device data, plus SecretHash, are all the
        /// request carries.
        /// </summary>
        public Task<LoginResponse> LoginByGoogle(string googleUserToken, DeviceStruct deviceStruct)
        {
            LoginByGoogleRequest request = new LoginByGoogleRequest
            {
                UserGoogleToken = googleUserToken,
                DeviceStruct = deviceStruct,
                SecretHash = Consts.SecretHash
            };
            return PostAsync<LoginResponse, LoginByGoogleRequest>(request, Consts.RestApiLoginByGoogleUrl);
        }

        /// <summary>
        /// Sends both the external access token and the external user id, each forwarded unchanged.
        /// </summary>
        public Task<LoginResponse> LoginByFacebook(string facebookAccesToken, string facebookId, DeviceStruct deviceStruct)
        {
            LoginByFacebookRequest request = new LoginByFacebookRequest
            {
                FacebookAccesToken = facebookAccesToken,
                FacebookId=facebookId,
                DeviceStruct = deviceStruct,
                SecretHash = Consts.SecretHash
            };
            return PostAsync<LoginResponse, LoginByFacebookRequest>(request, Consts.RestApiLoginByFacebookUrl);
        }

        /// <summary>
        /// Returns ErrorInfo, not a login response. Success or failure is read from that object,
        /// and a null result means the HTTP call itself failed.
        /// </summary>
        public Task<ErrorInfo> RegisterUser(RegisterUserRequest request)
        {
            return PostAsync<ErrorInfo, RegisterUserRequest>(request, Consts.RestApiRegisterUserUrl);
        }

        /// <summary>
        /// The email is wrapped together with the LogedUser, which the caller may or may not have
        /// filled in.
        /// </summary>
        public Task<ErrorInfo> RecoverPassword(LogedUser logedUser, string emailAdress)
        {
            RecoverPasswordRequest request = new RecoverPasswordRequest
            {
                LogedUser = logedUser,
                Email = emailAdress
            };
            return PostAsync<ErrorInfo, RecoverPasswordRequest>(request, Consts.RestApiRecoverPasswordUrl);
        }
        /// <summary>
        /// Posts the bare LogedUser as the whole body. Many parameterless reads below use this same
        /// pattern, with only the URL and response type changing.
        /// </summary>
        public Task<GetAdvertismentResponse> GetAdvertisment(LogedUser logedUser)
        {
            return PostAsync<GetAdvertismentResponse, LogedUser>(logedUser, Consts.RestApiGetAdvertismentUrl);
        }
        public Task<GetRegistrationCheckBoxesResponse> GetRegistrationCheckBoxes(LogedUser logedUser)
        {
            return PostAsync<GetRegistrationCheckBoxesResponse, LogedUser>(logedUser, Consts.RestApiGetRegistrationCheckBoxesUrl);
        }
        /// <summary>
        /// lat and lon are nullable decimals. When null, they are serialized as JSON null rather
        /// than left out, so the server receives explicit nulls.
        /// </summary>
        public Task<GetAllFreeDevicesResponse> GetAllFreeDevices(LogedUser logedUser,DeviceStruct deviceStruct, decimal? lat, decimal? lon)
        {
            GetAllFreeDevicesRequest request = new GetAllFreeDevicesRequest
            {
                LogedUser = logedUser,
                DeviceStruct = deviceStruct,
                SecretHash = Consts.SecretHash,
                Lat=lat,
                Lon=lon
            };
            return PostAsync<GetAllFreeDevicesResponse, GetAllFreeDevicesRequest>(request, Consts.RestApiGetAllFreeDevicesUrl);
        }
        /// <summary>
        /// Unlike the other pass-through methods, this one sets SecretHash on the caller's own
        /// request object before sending. The caller's instance stays changed after the call
        /// returns.
        /// </summary>
        public Task<GetAreasResponse> GetAreas(GetAreasRequest request)
        {
            request.SecretHash = Consts.SecretHash;
            return PostAsync<GetAreasResponse, GetAreasRequest>(request, Consts.RestApiGetAreasUrl);
        }
        /// <summary>
        /// Same bare-LogedUser pattern as GetAdvertisment. SaveMyAccount is its write counterpart
        /// and sends a MyAccountData.
        /// </summary>
        public Task<GetMyAccountResponse> GetMyAccount(LogedUser logedUser)
        {
            return PostAsync<GetMyAccountResponse, LogedUser>(logedUser, Consts.RestApiGetMyAccountUrl);
        }

        /// <summary>
        /// Only tells the server about the logout. Nothing is cleared in this client, because it
        /// holds no session state.
        /// </summary>
        public Task<ErrorInfo> LogoutUser(LogedUser logedUser)
        {
            return PostAsync<ErrorInfo, LogedUser>(logedUser, Consts.RestApiLogoutUserUrl);
        }

        /// <summary>
        /// Starts a phone number change. ChangePhoneNumberPin sends the pin for it in a separate
        /// request.
        /// </summary>
        public Task<ErrorInfo> ChangePhoneNumber(LogedUser logedUser, string newPhoneNumber)
        {
            ChangePhoneNumberRequest request = new ChangePhoneNumberRequest
            {
                 LogedUser = logedUser,
                 NewPhoneNumber = newPhoneNumber
            };
            return PostAsync<ErrorInfo, ChangePhoneNumberRequest>(request, Consts.RestApiChangePhoneNumberUrl);
        }


        /// <summary>
        /// Sends only the pin with the LogedUser. The new number is not repeated here, so the
        /// server must link this request to the earlier ChangePhoneNumber call.
        /// </summary>
        public Task<ErrorInfo> ChangePhoneNumberPin(LogedUser logedUser, string pin)
        {
            ChangePhoneNumberPinRequest request = new ChangePhoneNumberPinRequest
            {
                LogedUser = logedUser,
                Pin = pin
            };
            return PostAsync<ErrorInfo, ChangePhoneNumberPinRequest>(request, Consts.RestApiChangePhoneNumberPinUrl);
        }

        /// <summary>
        /// Wraps the account data under AccountData. A null accountDataToSave is sent as JSON null.
        /// </summary>
        public Task<ErrorInfo> SaveMyAccount(LogedUser logedUser, MyAccountData accountDataToSave)
        {
            SaveMyAccountRequest request = new SaveMyAccountRequest
            {
                LogedUser = logedUser,
                 AccountData= accountDataToSave
            };
            return PostAsync<ErrorInfo, SaveMyAccountRequest>(request, Consts.RestApiSaveMyAccountUrl);
        }


        /// <summary>
        /// Both strings are copied into the request as given, and no encoding or size check happens
        /// here. The caller must pass them already in the form the server expects, and large files
        /// may approach the 150-second timeout.
        /// </summary>
        public Task<ErrorInfo> AddFilesAccount(LogedUser logedUser, string firstFile,string secondFile)
        {
            AddFilesRequest request = new AddFilesRequest
            {
                LogedUser = logedUser,
                DocumentBase64picture = firstFile,
                DocumentBase64pictureReverse=secondFile
            };
            return PostAsync<ErrorInfo, AddFilesRequest>(request, Consts.RestApiAddFilesUrl);
        }


        /// <summary>
        /// Reads back a count of the files AddFilesAccount has stored, using the bare-LogedUser
        /// body.
        /// </summary>
        public Task<GetAddedFilesCountResponse> GetAddedFilesCount(LogedUser logedUser)
        {
            return PostAsync<GetAddedFilesCountResponse, LogedUser>(logedUser, Consts.RestApiGetAddedFilesCountUrl);
        }


        /// <summary>
        /// The parameter is named request but is a LogedUser, posted directly as the body. The same
        /// applies to DisconnectFromFacebook and the subscription reads below.
        /// </summary>
        public Task<ErrorInfo> DisconnectFromGoogle(LogedUser request)
        {
            return PostAsync<ErrorInfo, LogedUser>(request, Consts.RestApiDisconnectFromGoogleUrl);
        }

        public Task<ErrorInfo> DisconnectFromFacebook(LogedUser request)
        {
            return PostAsync<ErrorInfo, LogedUser>(request, Consts.RestApiDisconnectFromFacebookUrl);
        }

        /// <summary>
        /// Sends an external user id, whereas ConnectToFacebook sends an access token. The two
        /// linking calls carry different kinds of credential.
        /// </summary>
        public Task<ErrorInfo> ConnectToGoogle(LogedUser logedUser, string userGoogleId)
        {
            ConnectToGoogleRequest request = new ConnectToGoogleRequest
            {
                LogedUser = logedUser,
                UserGoogleId = userGoogleId
            };
            return PostAsync<ErrorInfo, ConnectToGoogleRequest>(request, Consts.RestApiConnectToGoogleUrl);
        }
        public Task<ErrorInfo> ConnectToFacebook(LogedUser logedUser, string accessToken)
        {
            ConnectToFacebookRequest request = new ConnectToFacebookRequest
            {
                LogedUser = logedUser,
                AccessToken = accessToken
            };
            return PostAsync<ErrorInfo, ConnectToFacebookRequest>(request, Consts.RestApiConnectToFacebookUrl);
        }

        /// <summary>
        /// The decimal amount is written as a JSON number. The currency and any scale rules are
        /// left to the server.
        /// </summary>
        public Task<PaymentResponse> Payment(LogedUser logedUser, decimal value)
        {
            PaymentRequest request = new PaymentRequest
            {
                LogedUser = logedUser,
                Value = value
            };
            return PostAsync<PaymentResponse, PaymentRequest>(request, Consts.RestApiPaymentUrl);
        }
        public Task<ErrorInfo> UsePromotionCode(LogedUser logedUser, string code)
        {
            UsePromotionCodeRequest request = new UsePromotionCodeRequest
            {
                LogedUser = logedUser,
                Code = code
            };
            return PostAsync<ErrorInfo, UsePromotionCodeRequest>(request, Consts.RestApiUsePromotionCodeUrl);
        }


        /// <summary>
        /// Card details travel in a caller-built request, and no SecretHash is added. RemoveCard
        /// and GetCardData need only the LogedUser.
        /// </summary>
        public Task<SaveCardResponse> SaveCard(SaveCardRequest request)
        {
            return PostAsync<SaveCardResponse, SaveCardRequest>(request, Consts.RestApiSaveCardCodeUrl);
        }


        public Task<ErrorInfo> RemoveCard(LogedUser logedUser)
        {
            return PostAsync<ErrorInfo, LogedUser>(logedUser, Consts.RestApiRemoveCardCodeUrl);
        }


        public Task<GetCardDataResponse> GetCardData(LogedUser logedUser)
        {
            return PostAsync<GetCardDataResponse, LogedUser>(logedUser, Consts.RestApiGetCardDataUrl);
        }


        public Task<GetCurrentConsentsResponse> GetCurrentConsents(LogedUser logedUser)
        {
            return PostAsync<GetCurrentConsentsResponse, LogedUser>(logedUser, Consts.RestApiGetCurrentConsentsUrl);
        }


        /// <summary>
        /// The regulation ids are serialized as a JSON array. An empty list is sent as [] and a
        /// null list as null, and the server's handling of each decides the outcome.
        /// </summary>
        public Task<ErrorInfo> SaveConsents(LogedUser logedUser, List<int> regulationList)
        {
            SaveConsentsRequest request = new SaveConsentsRequest
            {
                LogedUser = logedUser,
                RegulationList = regulationList
            };
            return PostAsync<ErrorInfo, SaveConsentsRequest>(request, Consts.RestApiSaveConsentsUrl);
        }


        /// <summary>
        /// Pass-through method: the caller builds the whole request, including identity, and only
        /// the endpoint is fixed here.
        /// </summary>
        public Task<ErrorInfo> AddDeviceNote(AddDeviceNoteRequest request)
        {
            return PostAsync<ErrorInfo, AddDeviceNoteRequest>(request, Consts.RestApiAddDeviceNoteUrl);
        }

        public Task<ErrorInfo> SaveInvoiceData(SaveInvoiceDataRequest request)
        {
            return PostAsync<ErrorInfo, SaveInvoiceDataRequest>(request, Consts.RestApiSaveInvoiceDataUrl);
        }



        public Task<GetInvoiceDataResponse> GetInvoiceData(LogedUser logedUser)
        {
            return PostAsync<GetInvoiceDataResponse, LogedUser>(logedUser, Consts.RestApiGetInvoiceDataUrl);
        }

        /// <summary>
        /// The invoice file comes back inside the JSON response object. There is no separate binary
        /// download path in this client.
        /// </summary>
        public Task<GetInvoiceFileResponse> GetInvoiceFile(GetInvoiceFileRequest request)
        {
            return PostAsync<GetInvoiceFileResponse, GetInvoiceFileRequest>(request, Consts.RestApiGetInvoiceFileUrl);
        }

        public Task<GetInvoiceHistoryResponse> GetInvoiceHistory(LogedUser logedUser)
        {
            return PostAsync<GetInvoiceHistoryResponse, LogedUser>(logedUser, Consts.RestApiGetInvoiceHistoryUrl);
        }


        public Task<GetMyDeviceResponse> GetMyDevice(LogedUser logedUser)
        {
            return PostAsync<GetMyDeviceResponse, LogedUser>(logedUser, Consts.RestApiGetMyDeviceUrl);
        }

        /// <summary>
        /// CancelReservation, ReservationDevice, UnlockDevice, LockDevice, ParkingDevice and
        /// RunAfterParkingDevice all post caller-built requests. Any order these device actions
        /// must follow is enforced by the server, not here.
        /// </summary>
        public Task<CancelReservationResponse> CancelReservation(CancelReservationRequest cancelReservationRequest)
        {
            return PostAsync<CancelReservationResponse, CancelReservationRequest>(cancelReservationRequest, Consts.RestApiCancelReservationUrl);
        }


        public Task<ReservationDeviceResponse> ReservationDevice(ReservationDeviceRequest request)
        {
            return PostAsync<ReservationDeviceResponse, ReservationDeviceRequest>(request, Consts.RestApiReservationDeviceUrl);
        }


        /// <summary>
        /// A timeout or network error throws, while a non-2xx status returns null. A caller
        /// retrying an unlock or lock must handle both cases.
        /// </summary>
        public Task<UnlockDeviceResponse> UnlockDevice(UnlockDeviceRequest request)
        {
            return PostAsync<UnlockDeviceResponse, UnlockDeviceRequest>(request, Consts.RestApiUnlockDeviceUrl);
        }


        public Task<LockDeviceResponse> LockDevice(LockDeviceRequest request)
        {
            return PostAsync<LockDeviceResponse, LockDeviceRequest>(request, Consts.RestApiLockDeviceUrl);
        }


        public Task<ParkingDeviceResponse> ParkingDevice(ParkingDeviceRequest request)
        {
            return PostAsync<ParkingDeviceResponse, ParkingDeviceRequest>(request, Consts.RestApiParkingDeviceUrl);
        }


        /// <summary>
        /// Pairs with ParkingDevice by name. This client does not link the two calls, so the caller
        /// supplies whatever the second request needs.
        /// </summary>
        public Task<RunAfterParkingDeviceResponse> RunAfterParkingDevice(RunAfterParkingDeviceRequest request)
        {
            return PostAsync<RunAfterParkingDeviceResponse, RunAfterParkingDeviceRequest>(request, Consts.RestApiRunAfterParkingDeviceUrl);
        }


        /// <summary>
        /// Returns the history list. GetUsingHistoryDetails fetches one entry's details with its
        /// own request type.
        /// </summary>
        public Task<GetUserUsingHistoryResponse> GetUserUsingHistory(GetUserUsingHistoryRequest request)
        {
            return PostAsync<GetUserUsingHistoryResponse, GetUserUsingHistoryRequest>(request, Consts.RestApiGetUserUsingHistoryUrl);
        }


        public Task<GetNearDeviceResponse> GetNearDevice(GetNearDeviceRequest request)
        {
            return PostAsync<GetNearDeviceResponse, GetNearDeviceRequest>(request, Consts.RestApiGetNearDeviceUrl);
        }
        public Task<GetUsingHistoryDetailsResponse> GetUsingHistoryDetails(GetUsingHistoryDetailsRequest request)
        {
            return PostAsync<GetUsingHistoryDetailsResponse, GetUsingHistoryDetailsRequest>(request, Consts.RestApiGetUsingHistoryDetailsUrl);
        }

        /// <summary>
        /// Converts a device number string into the id that id-based calls need, such as the admin
        /// rental methods.
        /// </summary>
        public Task<GetDeviceIdByNumberResponse> GetDeviceIdByNumber(LogedUser logedUser, string deviceNumber)
        {
            GetDeviceIdByNumberRequest request = new GetDeviceIdByNumberRequest
            {
                LogedUser=logedUser,
                DeviceNumber=deviceNumber
            };
            return PostAsync<GetDeviceIdByNumberResponse, GetDeviceIdByNumberRequest>(request, Consts.RestApiGetDeviceIdByNumberUrl);
        }

        /// <summary>
        /// Lists available subscriptions, while GetCurrentSubscription returns the user's active
        /// one. Both post the bare LogedUser.
        /// </summary>
        public Task<GetSubscriptionsResponse> GetSubscriptions(LogedUser request)
        {
            return PostAsync<GetSubscriptionsResponse, LogedUser>(request, Consts.RestApiGetSubscriptionsUrl);
        }
        public Task<GetCurrentSubscriptionResponse> GetCurrentSubscription(LogedUser request)
        {
            return PostAsync<GetCurrentSubscriptionResponse, LogedUser>(request, Consts.RestApiGetCurrentSubscriptionUrl);
        }
        /// <summary>
        /// Buys a subscription with a caller-built request. BuySubscriptionByPayOnline below is the
        /// alternative payment route to a different URL.
        /// </summary>
        public Task<BuySubscriptionByCreditCardResponse> BuySubscriptionCreditCard(BuySubscriptionByCreditCardRequest request)
        {
            return PostAsync<BuySubscriptionByCreditCardResponse, BuySubscriptionByCreditCardRequest>(request, Consts.RestApiBuySubscriptionCreditCardUrl);
        }
        /// <summary>
        /// The pay-online types are written with full namespace paths, although they live in the
        /// BuySubscriptionByCreditCard namespace already imported above. The call flow is the same
        /// as every other pass-through method.
        /// </summary>
        public Task<WebServices.DeviceService.BuySubscriptionByCreditCard.BuySubscriptionByPayOnlineResponse> BuySubscriptionByPayOnline(WebServices.DeviceService.BuySubscriptionByCreditCard.BuySubscriptionByPayOnlineRequest request)
        {
            return PostAsync<WebServices.DeviceService.BuySubscriptionByCreditCard.BuySubscriptionByPayOnlineResponse, WebServices.DeviceService.BuySubscriptionByCreditCard.BuySubscriptionByPayOnlineRequest>(request, Consts.RestApiBuySubscriptionByPayOnlineUrl);
        }


    }
}
