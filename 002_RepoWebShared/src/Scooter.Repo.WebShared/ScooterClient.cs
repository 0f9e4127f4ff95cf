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
    public class ScooterClient
    {
        private readonly HttpClient _client = new HttpClient { Timeout = new TimeSpan(0, 2, 30) };

        private async Task<T> PostAsync<T,T2>(T2 request, string restApiUrl)
        {
            string json = JsonConvert.SerializeObject(request);

            var content = new StringContent(json, Encoding.UTF8, "application/json");
            using var response = await _client.PostAsync(restApiUrl, content);
            if (response.IsSuccessStatusCode)
            {
                string readResult = await response.Content.ReadAsStringAsync();
                T objRes = JsonConvert.DeserializeObject<T>(readResult);
                return objRes;
            }
            else
            {
                return default(T);
            }               

        }

        public Task<LoginResponse> LoginByAdmin(string email, string md5, DeviceStruct deviceStruct)
        {
            LoginByAdminRequest m = new LoginByAdminRequest
            {
                UserEmail = email,
                UserPassHash = md5,
                DeviceStruct = deviceStruct,
                SecretHash=Consts.SecretHash
            };
            return PostAsync<LoginResponse, LoginByAdminRequest>(m, Consts.RestApiLoginByAdminUrl);
        }

        public Task<AdminGetDeviceInfoResponse> AdminGetDeviceInfo(LogedUser identity,string deviceNumber)
        {
            AdminGetDeviceInfoRequest m = new AdminGetDeviceInfoRequest
            {
                Identity = identity,
                DeviceNumber= deviceNumber
               
            };
            return PostAsync<AdminGetDeviceInfoResponse, AdminGetDeviceInfoRequest>(m, Consts.RestApiAdminGetDeviceInfoUrl);
        }

        public Task<AdminGetDevicesResponse> AdminGetDevices(LogedUser identity)
        {
            AdminGetDevicesRequest m = new AdminGetDevicesRequest
            {
                Identity = identity
            };
            return PostAsync<AdminGetDevicesResponse, AdminGetDevicesRequest>(m, Consts.RestApiAdminGetDevicesUrl);
        }

        public Task<AdminStopUsingResponse> AdminStopUsing(LogedUser identity, string deviceNumber)
        {
            AdminStopUsingRequest m = new AdminStopUsingRequest
            {
                Identity = identity,
                DeviceNumber = deviceNumber

            };
            return PostAsync<AdminStopUsingResponse, AdminStopUsingRequest>(m, Consts.RestApiAdminStopUsingUrl);
        }

        public Task<AdminGetUserInfoResponse> AdminGetUserInfo(LogedUser identity, string pesel)
        {
            AdminGetUserInfoRequest m = new AdminGetUserInfoRequest
            {
                Identity = identity,
                Pesel = pesel

            };
            return PostAsync<AdminGetUserInfoResponse, AdminGetUserInfoRequest>(m, Consts.RestApiAdminGetUserInfoUrl);
        }


        public Task<AdminGetRentalSummaryResponse> AdminGetRentalSummary(LogedUser identity, int userId, int deviceId)
        {
            AdminGetRentalSummaryRequest m = new AdminGetRentalSummaryRequest
            {
                Identity = identity,
                UserId = userId,
                DeviceId = deviceId
            };
            return PostAsync<AdminGetRentalSummaryResponse, AdminGetRentalSummaryRequest>(m, Consts.RestApiAdminGetRentalSummaryUrl);
        }

        public Task<AdminRentDeviceResponse> AdminRentDevice(LogedUser identity, int userId, int deviceId, int packageId, int tourId)
        {
            AdminRentDeviceRequest m = new AdminRentDeviceRequest
            {
                Identity = identity,
                UserId = userId,
                DeviceId = deviceId,
                PackageId = packageId,
                TourId = tourId
            };
            return PostAsync<AdminRentDeviceResponse, AdminRentDeviceRequest>(m, Consts.RestApiAdminRentDeviceUrl);
        }


        public Task<AdminStopServiceResponse> AdminStopService(LogedUser identity, string deviceNumber)
        {
            AdminStopServiceRequest m = new AdminStopServiceRequest
            {
                Identity = identity,
                DeviceNumber= deviceNumber
            };
            return PostAsync<AdminStopServiceResponse, AdminStopServiceRequest>(m, Consts.RestApiAdminStopServiceUrl);
        }


        public Task<AdminStartServiceResponse> AdminStartService(LogedUser identity, string deviceNumber)
        {
            AdminStartServiceRequest m = new AdminStartServiceRequest
            {
                Identity = identity,
                DeviceNumber = deviceNumber
            };
            return PostAsync<AdminStartServiceResponse, AdminStartServiceRequest>(m, Consts.RestApiAdminStartServiceUrl);
        }

        public Task<AdminSaveUserInfoResponse> AdminSaveUserInfo(AdminSaveUserInfoRequest request)
        {
            return PostAsync<AdminSaveUserInfoResponse, AdminSaveUserInfoRequest>(request, Consts.RestApiAdminSaveUserInfoUrl);
        }



        public Task<LoginResponse> LoginByEmailOrPhone(string emailOrPhone, string md5, DeviceStruct deviceStruct)
        {
            LoginByEmailOrPhoneRequest m = new LoginByEmailOrPhoneRequest
            {
                UserEmailOrPhone = emailOrPhone,
                UserPassHash = md5,
                DeviceStruct = deviceStruct,
                SecretHash = Consts.SecretHash
            };
            return PostAsync<LoginResponse, LoginByEmailOrPhoneRequest>(m, Consts.RestApiLoginByEmailOrPhoneUrl);
        }


        public Task<LoginResponse> LoginByEmail(string UserEmail, string PasswordHash, DeviceStruct deviceStruct)
        {
            LoginByEmailRequest m = new LoginByEmailRequest
            {
                UserEmail = UserEmail,
                UserPassHash = PasswordHash,
                DeviceStruct = deviceStruct,
                SecretHash = Consts.SecretHash
            };
            return PostAsync<LoginResponse, LoginByEmailRequest>(m, Consts.RestApiLoginByEmailUrl);
        }


        public Task<LoginResponse> LoginByPhone(string userPhoneNumber, string PasswordHash, DeviceStruct deviceStruct)
        {
            LoginByPhoneNumberRequest m = new LoginByPhoneNumberRequest
            {
                UserPhoneNumber = userPhoneNumber,
                UserPassHash = PasswordHash,
                DeviceStruct = deviceStruct,
                SecretHash = Consts.SecretHash
            };
            return PostAsync<LoginResponse, LoginByPhoneNumberRequest>(m, Consts.RestApiLoginByPhoneNumberUrl);
        }

        public Task<LoginResponse> LoginByGoogle(string googleUserToken, DeviceStruct deviceStruct)
        {
            LoginByGoogleRequest m = new LoginByGoogleRequest
            {
                UserGoogleToken = googleUserToken,
                DeviceStruct = deviceStruct,
                SecretHash = Consts.SecretHash
            };
            return PostAsync<LoginResponse, LoginByGoogleRequest>(m, Consts.RestApiLoginByGoogleUrl);
        }

        public Task<LoginResponse> LoginByFacebook(string facebookAccesToken, string facebookId, DeviceStruct deviceStruct)
        {
            LoginByFacebookRequest m = new LoginByFacebookRequest
            {
                FacebookAccesToken = facebookAccesToken,
                FacebookId=facebookId,
                DeviceStruct = deviceStruct,
                SecretHash = Consts.SecretHash
            };
            return PostAsync<LoginResponse, LoginByFacebookRequest>(m, Consts.RestApiLoginByFacebookUrl);
        }

        public Task<ErrorInfo> RegisterUser(RegisterUserRequest request)
        {
            return PostAsync<ErrorInfo, RegisterUserRequest>(request, Consts.RestApiRegisterUserUrl);
        }

        public Task<ErrorInfo> RecoverPassword(LogedUser logedUser, string emailAdress)
        {
            RecoverPasswordRequest m = new RecoverPasswordRequest
            {
                LogedUser = logedUser,
                Email = emailAdress
            };
            return PostAsync<ErrorInfo, RecoverPasswordRequest>(m, Consts.RestApiRecoverPasswordUrl);
        }
        public Task<GetAdvertismentResponse> GetAdvertisment(LogedUser logedUser)
        {
            return PostAsync<GetAdvertismentResponse, LogedUser>(logedUser, Consts.RestApiGetAdvertismentUrl);
        }
        public Task<GetRegistrationCheckBoxesResponse> GetRegistrationCheckBoxes(LogedUser logedUser)
        {
            return PostAsync<GetRegistrationCheckBoxesResponse, LogedUser>(logedUser, Consts.RestApiGetRegistrationCheckBoxesUrl);
        }
        public Task<GetAllFreeDevicesResponse> GeAllFreeDevices(LogedUser logedUser,DeviceStruct deviceStruct, decimal? lat, decimal? lon)
        {
            GetAllFreeDevicesRequest m = new GetAllFreeDevicesRequest
            {
                LogedUser = logedUser,
                DeviceStruct = deviceStruct,
                SecretHash = Consts.SecretHash,
                Lat=lat,
                Lon=lon
            };
            return PostAsync<GetAllFreeDevicesResponse, GetAllFreeDevicesRequest>(m, Consts.RestApiGetAllFreeDevicesUrl);
        }
        public Task<GetAreasResponse> GetAreas(GetAreasRequest request)
        {
            request.SecretHash = Consts.SecretHash;
            return PostAsync<GetAreasResponse, GetAreasRequest>(request, Consts.RestApiGetAreasUrl);
        }
        public Task<GetMyAccountResponse> GetMyAccount(LogedUser logedUser)
        {
            return PostAsync<GetMyAccountResponse, LogedUser>(logedUser, Consts.RestApiGetMyAccountUrl);
        }

        public Task<ErrorInfo> LogoutUser(LogedUser logedUser)
        {
            return PostAsync<ErrorInfo, LogedUser>(logedUser, Consts.RestApiLogoutUserUrl);
        }

        public Task<ErrorInfo> ChangePhoneNumber(LogedUser logedUser, string newPhoneNumber)
        {
            ChangePhoneNumberRequest m = new ChangePhoneNumberRequest
            {
                 LogedUser = logedUser,
                 NewPhoneNumber = newPhoneNumber
            };
            return PostAsync<ErrorInfo, ChangePhoneNumberRequest>(m, Consts.RestApiChangePhoneNumberUrl);
        }


        public Task<ErrorInfo> ChangePhoneNumberPin(LogedUser logedUser, string pin)
        {
            ChangePhoneNumberPinRequest m = new ChangePhoneNumberPinRequest
            {
                LogedUser = logedUser,
                Pin = pin
            };
            return PostAsync<ErrorInfo, ChangePhoneNumberPinRequest>(m, Consts.RestApiChangePhoneNumberPinUrl);
        }

        public Task<ErrorInfo> SaveMyAccount(LogedUser logedUser, MyAccountData accountDataToSave)
        {
            SaveMyAccountRequest m = new SaveMyAccountRequest
            {
                LogedUser = logedUser,
                 AccountData= accountDataToSave
            };
            return PostAsync<ErrorInfo, SaveMyAccountRequest>(m, Consts.RestApiSaveMyAccountUrl);
        }


        public Task<ErrorInfo> AddFilesAccount(LogedUser logedUser, string firstFile,string secondFile)
        {
            AddFilesRequest m = new AddFilesRequest
            {
                LogedUser = logedUser,
                DocumentBase64picture = firstFile,
                DocumentBase64pictureReverse=secondFile
            };
            return PostAsync<ErrorInfo, AddFilesRequest>(m, Consts.RestApiAddFilesUrl);
        }


        public Task<GetAddedFilesCountResponse> GetAddedFilesCount(LogedUser logedUser)
        {
            return PostAsync<GetAddedFilesCountResponse, LogedUser>(logedUser, Consts.RestApiGetAddedFilesCountUrl);
        }


        public Task<ErrorInfo> DisconnectFromGoogle(LogedUser request)
        {
            return PostAsync<ErrorInfo, LogedUser>(request, Consts.RestApiDisconnectFromGoogleUrl);
        }

        public Task<ErrorInfo> DisconnectFromFacebook(LogedUser request)
        {
            return PostAsync<ErrorInfo, LogedUser>(request, Consts.RestApiDisconnectFromFacebookUrl);
        }

        public Task<ErrorInfo> ConnectToGoogle(LogedUser logedUser, string userGoogleId)
        {
            ConnectToGoogleRequest m = new ConnectToGoogleRequest
            {
                LogedUser = logedUser,
                UserGoogleId = userGoogleId
            };
            return PostAsync<ErrorInfo, ConnectToGoogleRequest>(m, Consts.RestApiConnectToGoogleUrl);
        }
        public Task<ErrorInfo> ConnectToFacebook(LogedUser logedUser, string accessToken)
        {
            ConnectToFacebookRequest m = new ConnectToFacebookRequest
            {
                LogedUser = logedUser,
                AccessToken = accessToken
            };
            return PostAsync<ErrorInfo, ConnectToFacebookRequest>(m, Consts.RestApiConnectToFacebookUrl);
        }

        public Task<PaymentResponse> Payment(LogedUser logedUser, decimal value)
        {
            PaymentRequest m = new PaymentRequest
            {
                LogedUser = logedUser,
                Value = value
            };
            return PostAsync<PaymentResponse, PaymentRequest>(m, Consts.RestApiPaymentUrl);
        }
        public Task<ErrorInfo> UsePromotionCode(LogedUser logedUser, string code)
        {
            UsePromotionCodeRequest m = new UsePromotionCodeRequest
            {
                LogedUser = logedUser,
                Code = code
            };
            return PostAsync<ErrorInfo, UsePromotionCodeRequest>(m, Consts.RestApiUsePromotionCodeUrl);
        }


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


        public Task<ErrorInfo> SaveConsents(LogedUser logedUser, List<int> regulationList)
        {
            SaveConsentsRequest m = new SaveConsentsRequest
            {
                LogedUser = logedUser,
                RegulationList = regulationList
            };
            return PostAsync<ErrorInfo, SaveConsentsRequest>(m, Consts.RestApiSaveConsentsUrl);
        }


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

        public Task<CancelReservationResponse> CancelReservation(CancelReservationRequest cancelReservationRequest)
        {
            return PostAsync<CancelReservationResponse, CancelReservationRequest>(cancelReservationRequest, Consts.RestApiCancelReservationUrl);
        }


        public Task<ReservationDeviceResponse> ReservationDevice(ReservationDeviceRequest request)
        {
            return PostAsync<ReservationDeviceResponse, ReservationDeviceRequest>(request, Consts.RestApiReservationDeviceUrl);
        }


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


        public Task<RunAfterParkingDeviceResponse> RunAfterParkingDevice(RunAfterParkingDeviceRequest request)
        {
            return PostAsync<RunAfterParkingDeviceResponse, RunAfterParkingDeviceRequest>(request, Consts.RestApiRunAfterParkingDeviceUrl);
        }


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

        public Task<GetDeviceIdByNumberResponse> GetDeviceIdByNumber(LogedUser logedUser, string deviceNumber)
        {
            GetDeviceIdByNumberRequest m = new GetDeviceIdByNumberRequest
            {
                LogedUser=logedUser,
                DeviceNumber=deviceNumber
            };
            return PostAsync<GetDeviceIdByNumberResponse, GetDeviceIdByNumberRequest>(m, Consts.RestApiGetDeviceIdByNumberUrl);
        }

        public Task<GetSubscriptionsResponse> GetSubscriptions(LogedUser request)
        {
            return PostAsync<GetSubscriptionsResponse, LogedUser>(request, Consts.RestApiGetSubscriptionsUrl);
        }
        public Task<GetCurrentSubscriptionResponse> GetCurrentSubscription(LogedUser request)
        {
            return PostAsync<GetCurrentSubscriptionResponse, LogedUser>(request, Consts.RestApiGetCurrentSubscriptionUrl);
        }
        public Task<BuySubscriptionByCreditCardResponse> BuySubscriptionCreditCard(BuySubscriptionByCreditCardRequest request)
        {
            return PostAsync<BuySubscriptionByCreditCardResponse, BuySubscriptionByCreditCardRequest>(request, Consts.RestApiBuySubscriptionCreditCardUrl);
        }
        public Task<WebServices.DeviceService.BuySubscriptionByCreditCard.BuySubscriptionByPayOnlineResponse> BuySubscriptionByPayOnline(WebServices.DeviceService.BuySubscriptionByCreditCard.BuySubscriptionByPayOnlineRequest request)
        {
            return PostAsync<WebServices.DeviceService.BuySubscriptionByCreditCard.BuySubscriptionByPayOnlineResponse, WebServices.DeviceService.BuySubscriptionByCreditCard.BuySubscriptionByPayOnlineRequest>(request, Consts.RestApiBuySubscriptionByPayOnlineUrl);
        }


    }
}
