using Rg.Plugins.Popup.Services;
using Scooter.Repo.WebShared;
using Scooter.Repo.WebShared.Tools;
using Scooter.Repo.WebShared.WebServices.Common;
using Scooter.Repo.WebShared.WebServices.DeviceService;
using Scooter.SharedLib.Model.Popups;
using Scooter.SharedLib.Resources;
using Scooter.SharedLib.Services.Interfaces;
using Scooter.SharedLib.Utils;
using Scooter.SharedLib.Views.Popups;
using System;
using System.Globalization;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Scooter.SharedLib.Root
{
    public class MainRoot
    {
        public static MainRoot MainRootInstance { get; private set; }

        public ScooterClient ScooterClient { get; } = new ScooterClient();
        public string WebServiceHash { get; private set; }
        public IImagesResource IImagesResource { get; set; }
        public DeviceStruct DeviceStruct { get; }

        public LogedUser CurrentUser { get; set; }
        public bool IsLoged => CurrentUser != null;
        public MyAccount MyAccount { get; set; }
        public DeviceUsingDto CurrentUsingDevice { get; set; }
        public Location CurrentPosition { get; set; }

        public IMainPage MainPage { get; set; }
        public IMapPage IMapPage { get; set; }
        public string OpenAppByDeviceNumber { get; set; }

        public MainRoot()
        {
            MainRootInstance = this;
            DeviceStruct = new DeviceStruct(DependencyService.Get<IOperatingSystemVersionProvider>()?.GetOperatingSystemVersionString(), Device.RuntimePlatform);

            string culture = PermissionHelper.GetUserCulture();
            AppResourceShared.Culture = string.IsNullOrWhiteSpace(culture)
                ? DependencyService.Get<ILocalize>().GetCurrentCultureInfo()
                : new CultureInfo(culture);
        }

        public void InitWebService(string url, string secretHash)
        {
            string localUrl = Environment.GetEnvironmentVariable("SCOOTER_WEBSERVICE_URL");
            Consts.SetUrl(string.IsNullOrWhiteSpace(localUrl) ? url : localUrl, secretHash);
            WebServiceHash = secretHash;
        }

        public async Task<bool> CheckResponse(ErrorInfo errorInfo, string successMessage = null)
        {
            if (errorInfo != null && errorInfo.IsError)
            {
                await PopupNavigation.Instance.PushAsync(new AlertPopupPage(new PopupModel(errorInfo.ErrorMessage ?? AppResourceShared.Root_AnUnexpectedErrorHasOccurred)));
                return false;
            }
            if (!string.IsNullOrWhiteSpace(successMessage))
            {
                await PopupNavigation.Instance.PushAsync(new AlertPopupPage(new PopupModel(successMessage)));
            }
            return true;
        }

        public async Task<bool> GetMyAccount()
        {
            var response = await ScooterClient.GetMyAccount(CurrentUser);
            if (response == null)
            {
                await PopupNavigation.Instance.PushAsync(new AlertPopupPage(new PopupModel(AppResourceShared.Root_NoServerResponseCheckYourInternetConnection)));
                return false;
            }
            if (!await CheckResponse(response.ErrorInfo))
                return false;

            var accountData = response.AccountData ?? new MyAccountData();
            accountData.CanRentBikeAndKickScooter = response.CanRentBikeAndKickScooter;
            accountData.CantRentBikeAndKickScooterDesc = response.CantRentBikeAndKickScooterDesc;
            accountData.CanRentCarAndScooter = response.CanRentCarAndScooter;

            MyAccount = new MyAccount
            {
                Login = response.Login,
                PhoneNumber = response.PhoneNumber,
                Ballance = response.Ballance ?? 0,
                MinimumPayment = response.MinimumPayment ?? 0,
                ReservationDevice = response.ReservationDevice,
                UsingDevice = response.UsingDevice,
                LatDefaultPosition = response.LatDefaultPosition,
                LonDefaultPosition = response.LonDefaultPosition,
                UseGoogleMap = response.UseGoogleMap,
                PhoneNumberIsConfirmed = response.PhoneNumberIsConfirmed,
                AccountData = accountData
            };
            return true;
        }

        public async Task<GetMyDeviceResponse> UpdateCurrentDevice()
        {
            var response = await ScooterClient.GetMyDevice(CurrentUser);
            CurrentUsingDevice = response?.DeviceUsingDto;
            return response;
        }
    }
}
