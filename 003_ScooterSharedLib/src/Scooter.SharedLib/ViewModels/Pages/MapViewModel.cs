/*
 * Supplies localized label texts for the map screen and restores a signed-in user session through
 * TryGetUser. It tries three sources in order. The first is an existing CurrentUser, whose account
 * is refreshed. The second is a stored user identity, whose id and token are reused without
 * logging in. The third is saved credentials, sent to LoginByPhone with an MD5 of the stripped
 * password. The second and third paths both go through GetUser, which installs CurrentUser before
 * loading the account.
 */
using Mapsui.Geometries;
using Scooter.Repo.WebShared.WebServices.Common;
using Scooter.Repo.WebShared.WebServices.UserService;
using Scooter.SharedLib.Models;
using Scooter.SharedLib.Models.Tabs;
using Scooter.SharedLib.Resources;
using Scooter.SharedLib.Root;
using Scooter.SharedLib.Services.Interfaces;
using Scooter.SharedLib.Utils;
using Scooter.SharedLib.Views.Popups;
using Scooter.SharedLib.Views.Tabs;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Scooter.SharedLib.ViewModels.Pages
{
    public class MapViewModel : BaseViewModel
    {

        #region Properties

        public string RangeLabelText => AppResourceShared.Map_Range;

        public string PriceOfDriveLabelText => AppResourceShared.Map_PriceOfDrive;

        public string PaidParkingLabelText => AppResourceShared.Map_PaidParking;

        public string DailyPriceLabelText => AppResourceShared.Map_DailyPrice;

        public string BookAnyButtonText => AppResourceShared.Map_Book;

        #endregion

        public async System.Threading.Tasks.Task TryGetUser()
        {
            // The menu refresh is sent at the start whatever happens next; GetUser sends it again
            // only after the account loads.
            MessagingCenter.Send(this, "RefreshMenu");
            if (MainRoot.MainRootInstance.CurrentUser != null)
            {
                // If CurrentUser exists but GetMyAccount fails, the method returns without trying
                // stored data.
                if (await MainRoot.MainRootInstance.GetMyAccount())
                {
                    RefreshLoginData();
                }
                return;
            }

            // A stored identity is turned into a LoginResponse, so it follows the same GetUser
            // path as a fresh login.
            UserIdentityToStore UserIdentity = PermissionHelper.GetUser();
            if (UserIdentity != null)
            {
                LoginResponse response = new LoginResponse
                {
                    UserId = UserIdentity.UserId,
                    UserLoginToken = UserIdentity.UserToken
                };
                await GetUser(response);
                return;
            }
            else
            {
                //login by user name
                PermissionLoginToStoreModel savedLogin = PermissionHelper.GetLogin();
                if (savedLogin != null)
                {
                    ILogin login = DependencyService.Get<ILogin>();
                    // The password is stripped and hashed before the empty-login check, so the
                    // hash is computed even when no login is sent.
                    string md5Password = login.GetMd5(PermissionHelper.Strip(savedLogin.Password));
                    if (!string.IsNullOrWhiteSpace(savedLogin.EmailOrPhone))
                    {
                        // This call has no try/catch, so any exception from LoginByPhone passes to
                        // the caller of TryGetUser. Only a null check gates the response.
                        LoginResponse response = await MainRoot.MainRootInstance.ScooterClient.LoginByPhone(savedLogin.EmailOrPhone, md5Password, MainRoot.MainRootInstance.DeviceStruct);
                        if (response != null)
                        {
                            await GetUser(response);
                            return;
                        }
                    }
                }
            }
        }

        private async System.Threading.Tasks.Task GetUser(LoginResponse response)
        {
            // CurrentUser is assigned before GetMyAccount is awaited, so that call runs with the
            // new user in place. It stays assigned even if the account load fails.
            MainRoot.MainRootInstance.CurrentUser = new LogedUser
            {
                UserId = response.UserId,
                UserToken = response.UserLoginToken,
                SecretHash = MainRoot.MainRootInstance.WebServiceHash,
                LanguageKey = AppResourceShared.Culture.ToString(),
            };
            // RefreshLoginData and the menu refresh happen only when the account loads.
            if (await MainRoot.MainRootInstance.GetMyAccount())
            {
                RefreshLoginData();
                MessagingCenter.Send(this, "RefreshMenu");
            }

        }

    }
}
