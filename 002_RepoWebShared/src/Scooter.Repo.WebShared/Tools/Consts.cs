/*
 * Builds and holds the full endpoint URLs the client calls, in mutable static fields, along with a
 * shared secret hash, a last known map position and local file names. SetUrl takes a base URL and
 * builds each endpoint by joining three parts with no separator added: the base, a service segment
 * such as AdminService/, and an operation name. Every RestApi...Url field is null until SetUrl
 * runs, so it must be called before any request uses them. Calling it again rebuilds all of them
 * from the new base. The class does no validation and keeps no other state.
 */
using Mapsui.Geometries;

namespace Scooter.Repo.WebShared.Tools
{
    public static class Consts
    {
        /// <summary>
        /// Base URL from the last SetUrl call. It is private, so callers see it only through the
        /// URLs built from it, and it is null before SetUrl.
        /// </summary>
        private static string Url;

        /// <summary>
        /// Public and writable. SetUrl overwrites it with its second argument, and any code may
        /// also assign it directly, so its value is whatever was written last.
        /// </summary>
        public static string SecretHash;

        #region url api

        /// <summary>
        /// Service path segments. Each ends with a slash so that appending an operation name yields
        /// segment/operation. Without the slash the two would fuse, giving for example
        /// AdminServiceLoginByAdmin.
        /// </summary>
        private static readonly string AdminService = "AdminService/";
        private static readonly string UserLoginService = "UserLoginService/";
        private static readonly string PublicService = "PublicService/";
        private static readonly string UserLogedService = "UserLogedService/";
        private static readonly string DeviceService = "DeviceService/";
        private static readonly string SubService = "SubService/";        

        /// <summary>
        /// The endpoint URLs below are plain public fields, not properties. Each holds null until
        /// SetUrl assigns it, and any caller may overwrite it afterward.
        /// </summary>
        public static string RestApiLoginByAdminUrl;
        public static string RestApiAdminGetDeviceInfoUrl;
        public static string RestApiAdminGetDevicesUrl;
        public static string RestApiAdminStopUsingUrl;
        public static string RestApiAdminGetUserInfoUrl;
        public static string RestApiAdminGetRentalSummaryUrl;
        public static string RestApiAdminRentDeviceUrl;
        public static string RestApiAdminStopServiceUrl;
        public static string RestApiAdminStartServiceUrl;
        public static string RestApiAdminSaveUserInfoUrl;

        /// <summary>
        /// Login and registration URLs; SetUrl builds all seven under the UserLoginService segment.
        /// </summary>
        public static string RestApiLoginByEmailOrPhoneUrl;
        public static string RestApiLoginByEmailUrl;
        public static string RestApiLoginByPhoneNumberUrl;
        public static string RestApiLoginByGoogleUrl;
        public static string RestApiLoginByFacebookUrl;
        public static string RestApiRegisterUserUrl;
        public static string RestApiRecoverPasswordUrl;

        /// <summary>
        /// SetUrl builds this group from more than one service segment. Read the matching line in
        /// SetUrl to see which segment a given URL uses before adding to it.
        /// </summary>
        public static string RestApiGetAllFreeDevicesUrl;
        public static string RestApiGetAllAdvertismentUrl;
        public static string RestApiGetAdvertismentUrl;
        public static string RestApiGetRegistrationCheckBoxesUrl;
        public static string RestApiGetMyAccountUrl;
        public static string RestApiLogoutUserUrl;
        public static string RestApiChangePhoneNumberUrl;
        public static string RestApiChangePhoneNumberPinUrl;
        public static string RestApiSaveMyAccountUrl;

        /// <summary>
        /// File upload URLs, built under UserLogedService.
        /// </summary>
        public static string RestApiAddFilesUrl;
        public static string RestApiGetAddedFilesCountUrl;

        public static string RestApiDisconnectFromGoogleUrl;
        public static string RestApiDisconnectFromFacebookUrl;
        public static string RestApiConnectToGoogleUrl;
        public static string RestApiConnectToFacebookUrl;

        /// <summary>
        /// Payment and card URLs. The card fields end in CardCodeUrl but are built from the
        /// SaveCard and RemoveCard operation names, so the URL paths contain no Code.
        /// </summary>
        public static string RestApiPaymentUrl;
        public static string RestApiUsePromotionCodeUrl;
        public static string RestApiSaveCardCodeUrl;
        public static string RestApiRemoveCardCodeUrl;
        public static string RestApiGetCardDataUrl;

        public static string RestApiGetCurrentConsentsUrl;
        public static string RestApiSaveConsentsUrl;

        public static string RestApiAddDeviceNoteUrl;

        public static string RestApiSaveInvoiceDataUrl;
        public static string RestApiGetInvoiceDataUrl;
        public static string RestApiGetInvoiceFileUrl;
        public static string RestApiGetInvoiceHistoryUrl;

        #region Device

        /// <summary>
        /// Device URLs; SetUrl builds all eleven in this region under DeviceService.
        /// </summary>
        public static string RestApiGetMyDeviceUrl;
        public static string RestApiCancelReservationUrl;
        public static string RestApiReservationDeviceUrl;
        public static string RestApiUnlockDeviceUrl;
        public static string RestApiLockDeviceUrl;
        public static string RestApiParkingDeviceUrl;
        public static string RestApiRunAfterParkingDeviceUrl;
        public static string RestApiGetUserUsingHistoryUrl;
        public static string RestApiGetNearDeviceUrl;
        public static string RestApiGetUsingHistoryDetailsUrl;
        public static string RestApiGetDeviceIdByNumberUrl;

        #endregion

        public static string RestApiGetAreasUrl;

        #region Subscription

        /// <summary>
        /// Subscription URLs, built under the SubService segment.
        /// </summary>
        public static string RestApiGetSubscriptionsUrl;
        public static string RestApiGetCurrentSubscriptionUrl;
        public static string RestApiBuySubscriptionCreditCardUrl;
        public static string RestApiBuySubscriptionByPayOnlineUrl;

        #endregion

        #endregion

        /// <summary>
        /// Operation names appended after a service segment. The string value, not the field name,
        /// becomes the last part of the URL path. Renaming a field therefore leaves URLs unchanged,
        /// while editing a value changes every URL built from it.
        /// </summary>
        private static readonly string LoginByAdmin = "LoginByAdmin";
        private static readonly string AdminGetDeviceInfo = "AdminGetDeviceInfo";
        private static readonly string AdminGetDevices = "AdminGetDevices";
        private static readonly string AdminStopUsing = "AdminStopUsing";
        private static readonly string AdminGetUserInfo = "AdminGetUserInfo";
        private static readonly string AdminGetRentalSummary = "AdminGetRentalSummary";
        private static readonly string AdminRentDevice = "AdminRentDevice";
        private static readonly string AdminStopService = "AdminStopService";
        private static readonly string AdminStartService = "AdminStartService";
        private static readonly string AdminSaveUserInfo = "AdminSaveUserInfo";

        private static readonly string LoginByEmailOrPhone = "LoginByEmailOrPhone";
        private static readonly string LoginByEmail = "LoginByEmail";
        private static readonly string LoginByPhoneNumber = "LoginByPhoneNumber";
        private static readonly string LoginByGoogle = "LoginByGoogle";
        private static readonly string LoginByFacebook = "LoginByFacebook";
        private static readonly string RegisterUser = "RegisterUser";
        private static readonly string RecoverPassword = "RecoverPassword";

        private static readonly string GetAllFreeDevices = "GetAllFreeDevices";
        private static readonly string GetAllAdvertisment = "GetAllAdvertisment";
        private static readonly string GetAdvertisment = "GetAdvertisment";
        private static readonly string GetRegistrationCheckBoxes = "GetRegistrationCheckBoxes";
        private static readonly string GetMyAccount = "GetMyAccount";
        private static readonly string LogoutUser = "LogoutUser";
        private static readonly string ChangePhoneNumber = "ChangePhoneNumber";
        private static readonly string ChangePhoneNumberPin = "ChangePhoneNumberPin";
        private static readonly string SaveMyAccount = "SaveMyAccount";

        private static readonly string DisconnectFromGoogle = "DisconnectFromGoogle";
        private static readonly string DisconnectFromFacebook = "DisconnectFromFacebook";
        private static readonly string ConnectToGoogle = "ConnectToGoogle";
        private static readonly string ConnectToFacebook = "ConnectToFacebook";

        private static readonly string Payment = "Payment";
        private static readonly string UsePromotionCode = "UsePromotionCode";
        private static readonly string SaveCard = "SaveCard";
        private static readonly string RemoveCard = "RemoveCard";
        private static readonly string GetCardData = "GetCardData";

        private static readonly string GetCurrentConsents = "GetCurrentConsents";
        private static readonly string SaveConsents = "SaveConsents";

        private static readonly string AddDeviceNote = "AddDeviceNote";
        
        private static readonly string SaveInvoiceData = "SaveInvoiceData";
        private static readonly string GetInvoiceData = "GetInvoiceData";
        private static readonly string GetInvoiceFile = "GetInvoiceFile";
        private static readonly string GetInvoiceHistory = "GetInvoiceHistory";

        #region Device

        private static readonly string GetMyDevice = "GetMyDevice";
        private static readonly string CancelReservation = "CancelReservation";
        /// <summary>
        /// The field name and value differ: the path part is ReservationDevice, and it is used for
        /// RestApiReservationDeviceUrl.
        /// </summary>
        private static readonly string Reservation = "ReservationDevice";
        private static readonly string UnlockDevice = "UnlockDevice";
        private static readonly string LockDevice = "LockDevice";
        private static readonly string ParkingDevice = "ParkingDevice";
        private static readonly string RunAfterParkingDevice = "RunAfterParkingDevice";
        private static readonly string GetUserUsingHistory = "GetUserUsingHistory";
        private static readonly string GetNearDevice = "GetNearDevice";
        private static readonly string GetUsingHistoryDetails = "GetUsingHistoryDetails";
        private static readonly string GetDeviceIdByNumber = "GetDeviceIdByNumber";

        #endregion

        /// <summary>
        /// These three sit outside the groups above. SetUrl puts GetAreas under PublicService and
        /// the two file operations under UserLogedService.
        /// </summary>
        private static readonly string GetAreas = "GetAreas";
        private static readonly string AddFiles = "AddFiles";
        private static readonly string GetAddedFilesCount = "GetAddedFilesCount";

        #region Subscription

        private static readonly string GetSubscriptions = "GetSubscriptions";
        private static readonly string GetCurrentSubscription = "GetCurrentSubscription";
        /// <summary>
        /// The value is BuySubscriptionByCreditCard, which adds By compared with the field name;
        /// the URL uses the value.
        /// </summary>
        private static readonly string BuySubscriptionCreditCard = "BuySubscriptionByCreditCard";
        private static readonly string BuySubscriptionByPayOnline = "BuySubscriptionByPayOnline";

        #endregion


        /// <summary>
        /// Shared, settable map position of the Mapsui Point type. Nothing in this class reads or
        /// writes it, so it keeps its default until some caller sets it, and every caller then sees
        /// that last value.
        /// </summary>
        public static Point LastKnowPosition { get; set; }

        /// <summary>
        /// Must run before any RestApi...Url field is read. For a base of X/ it gives
        /// RestApiLoginByAdminUrl = X/AdminService/LoginByAdmin. A base without a trailing slash,
        /// such as X, would give XAdminService/LoginByAdmin, because the base and segment are
        /// joined without a separator. String concatenation treats a null base as empty, which
        /// leaves bare relative paths such as AdminService/LoginByAdmin.
        /// </summary>
        public static void SetUrl(string url, string secretHash)
        {
            // Assigned first because every following line reads it.
            Url = url;
            // Stored alongside the base URL but not used to build any URL here.
            SecretHash = secretHash;

            // The segment and operation constants are static readonly fields with initializers, so
            // they already hold their values when this method runs.
            RestApiLoginByAdminUrl = Url + AdminService + LoginByAdmin;

            RestApiAdminGetDeviceInfoUrl = Url + AdminService + AdminGetDeviceInfo;
            RestApiAdminGetDevicesUrl = Url + AdminService + AdminGetDevices;
            RestApiAdminStopUsingUrl = Url + AdminService + AdminStopUsing;
            RestApiAdminGetUserInfoUrl = Url + AdminService + AdminGetUserInfo;
            RestApiAdminGetRentalSummaryUrl = Url + AdminService + AdminGetRentalSummary;
            RestApiAdminRentDeviceUrl = Url + AdminService + AdminRentDevice;
            RestApiAdminStopServiceUrl = Url + AdminService + AdminStopService;
            RestApiAdminStartServiceUrl = Url + AdminService + AdminStartService;
            RestApiAdminSaveUserInfoUrl = Url + AdminService + AdminSaveUserInfo;


            RestApiLoginByEmailOrPhoneUrl = Url + UserLoginService + LoginByEmailOrPhone;
            RestApiLoginByEmailUrl = Url + UserLoginService + LoginByEmail;
            RestApiLoginByPhoneNumberUrl = Url + UserLoginService + LoginByPhoneNumber;
            RestApiLoginByGoogleUrl = Url + UserLoginService + LoginByGoogle;
            RestApiLoginByFacebookUrl = Url + UserLoginService + LoginByFacebook;
            RestApiRegisterUserUrl = Url + UserLoginService + RegisterUser;
            RestApiRecoverPasswordUrl = Url + UserLoginService + RecoverPassword;


            // Public URLs, including GetAreas further down, are built under PublicService.
            RestApiGetAllFreeDevicesUrl = Url + PublicService + GetAllFreeDevices;
            RestApiGetAllAdvertismentUrl = Url + PublicService + GetAllAdvertisment;
            RestApiGetAdvertismentUrl = Url + PublicService + GetAdvertisment;
            RestApiGetRegistrationCheckBoxesUrl = Url + PublicService + GetRegistrationCheckBoxes;

            RestApiGetAreasUrl = Url + PublicService + GetAreas;

            RestApiGetMyAccountUrl = Url + UserLogedService + GetMyAccount;
            RestApiLogoutUserUrl = Url + UserLogedService + LogoutUser;
            RestApiChangePhoneNumberUrl = Url + UserLoginService + ChangePhoneNumber;
            RestApiChangePhoneNumberPinUrl = Url + UserLoginService + ChangePhoneNumberPin;
            RestApiSaveMyAccountUrl = Url + UserLogedService + SaveMyAccount;

            RestApiAddFilesUrl = Url + UserLogedService + AddFiles;
            RestApiGetAddedFilesCountUrl = Url + UserLogedService + GetAddedFilesCount;

            RestApiDisconnectFromGoogleUrl = Url + UserLogedService + DisconnectFromGoogle;
            RestApiDisconnectFromFacebookUrl = Url + UserLogedService + DisconnectFromFacebook;
            RestApiConnectToGoogleUrl = Url + UserLogedService + ConnectToGoogle;
            RestApiConnectToFacebookUrl = Url + UserLogedService + ConnectToFacebook;

            // The payment, card, consent, note and invoice URLs from here down to the device
            // region are all built under UserLogedService.
            RestApiPaymentUrl = Url + UserLogedService + Payment;
            RestApiUsePromotionCodeUrl = Url + UserLogedService + UsePromotionCode;

            RestApiSaveCardCodeUrl = Url + UserLogedService + SaveCard;
            RestApiRemoveCardCodeUrl = Url + UserLogedService + RemoveCard;
            RestApiGetCardDataUrl = Url + UserLogedService + GetCardData;

            RestApiGetCurrentConsentsUrl = Url + UserLogedService + GetCurrentConsents;
            RestApiSaveConsentsUrl = Url + UserLogedService + SaveConsents;

            RestApiAddDeviceNoteUrl = Url + UserLogedService + AddDeviceNote;

            RestApiSaveInvoiceDataUrl = Url + UserLogedService + SaveInvoiceData;
            RestApiGetInvoiceDataUrl = Url + UserLogedService + GetInvoiceData;
            RestApiGetInvoiceFileUrl = Url + UserLogedService + GetInvoiceFile;
            RestApiGetInvoiceHistoryUrl = Url + UserLogedService + GetInvoiceHistory;

            #region Device

            // Device URLs follow the same base, segment and operation pattern under
            // DeviceService/.
            RestApiGetMyDeviceUrl = Url + DeviceService + GetMyDevice;
            RestApiCancelReservationUrl = Url + DeviceService + CancelReservation;
            RestApiReservationDeviceUrl = Url + DeviceService + Reservation;
            RestApiUnlockDeviceUrl = Url + DeviceService + UnlockDevice;
            RestApiLockDeviceUrl = Url + DeviceService + LockDevice;
            RestApiParkingDeviceUrl = Url + DeviceService + ParkingDevice;
            RestApiRunAfterParkingDeviceUrl = Url + DeviceService + RunAfterParkingDevice;
            RestApiGetUserUsingHistoryUrl = Url + DeviceService + GetUserUsingHistory;
            RestApiGetNearDeviceUrl = Url + DeviceService + GetNearDevice;
            RestApiGetUsingHistoryDetailsUrl = Url + DeviceService + GetUsingHistoryDetails;
            RestApiGetDeviceIdByNumberUrl = Url + DeviceService + GetDeviceIdByNumber;

            #endregion

            #region Subscription

            RestApiGetSubscriptionsUrl = Url + SubService + GetSubscriptions;
            RestApiGetCurrentSubscriptionUrl = Url + SubService + GetCurrentSubscription;
            RestApiBuySubscriptionCreditCardUrl = Url + SubService + BuySubscriptionCreditCard;
            RestApiBuySubscriptionByPayOnlineUrl = Url + SubService + BuySubscriptionByPayOnline;

            #endregion
        }
        /// <summary>
        /// Local file names, not URLs, and SetUrl leaves them untouched. They are public,
        /// non-readonly statics, so any code may change them.
        /// </summary>
        public static string PermissionLoginFileName = "LorraLiaCarSharingPermissionLogin.txt";
        public static string UserIdentityFileName = "LorraLiaCarSharingUserIdentity.txt";
        /// <summary>
        /// Holds the same string as UserIdentityFileName, so both names refer to one file.
        /// </summary>
        public static string AdminIdentityFileName = "LorraLiaCarSharingUserIdentity.txt";

        /// <summary>
        /// Culture file name; like the others, it is a bare file name with no directory part.
        /// </summary>
        public static string UserCultureFileName = "LorraLiaCarSharingUserCulture.txt";
    }
}
