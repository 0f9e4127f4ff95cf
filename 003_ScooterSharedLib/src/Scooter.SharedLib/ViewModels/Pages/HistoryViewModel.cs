/*
 * Loads the signed-in user's device-usage history into a bindable list. Before that, it tries to
 * restore the user session. TryGetUser tries, in order: refresh an existing CurrentUser; rebuild
 * one from a saved user id and token; log in again with a saved phone or e-mail and password hash.
 * The last two paths go through GetUser. GetUser sets MainRoot's CurrentUser, loads the account
 * and broadcasts "RefreshMenu". LoadItemsCommand then calls GetItemsAsync, which maps each server
 * history row into a DeviceUsingItem. All paths share MainRoot.MainRootInstance state, so the
 * history request only runs once CurrentUser is set.
 */
using Scooter.SharedLib.Models;
using Scooter.SharedLib.Models.ListViewItems;
using Scooter.SharedLib.Root;
using Scooter.SharedLib.Services.Interfaces;
using Scooter.SharedLib.Utils;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace Scooter.SharedLib.ViewModels.Pages
{
    public class HistoryViewModel : BaseViewModel
    {
        private INavigation _navigation;       
        public ObservableCollection<DeviceUsingItem> Items { get; set; }
        public string YourStoryLabelText => Resources.AppResourceShared.HistoryDetail_YourStory;
        public ICommand LoadItemsCommand { get; private set; }

        public HistoryViewModel(INavigation navigation)
        {
            Title = "Main";
            _navigation = navigation;
            Items = new ObservableCollection<DeviceUsingItem>();
            LoadItemsCommand = new Command(async () => await ExecuteLoadItemsCommand());
        }

        /// <summary>
        /// If GetMyAccount returns false for an existing user, nothing else is tried and no login
        /// data is refreshed.
        /// </summary>
        public async Task TryGetUser()
        {
            if (MainRoot.MainRootInstance.CurrentUser != null)
            {
                if (await MainRoot.MainRootInstance.GetMyAccount()) RefreshLoginData();
            }
            else
            {
                var UserIdentity = PermissionHelper.GetUser();
                if (UserIdentity != null)
                {
                    Repo.WebShared.WebServices.UserService.LoginResponse response = new Repo.WebShared.WebServices.UserService.LoginResponse
                    {
                        UserId = UserIdentity.UserId,
                        UserLoginToken = UserIdentity.UserToken
                    };
                    await GetUser(response);
                }
                else
                {
                    // This fallback runs only when there is no current user and no saved identity.
                    // If EmailOrPhone is blank, or LoginByPhone returns null, the method ends with
                    // no user set.
                    var savedLogin = PermissionHelper.GetLogin();
                    if (savedLogin != null)
                    {
                        ILogin login = DependencyService.Get<ILogin>();
                        // The saved password is passed through Strip, then its MD5 is computed;
                        // that hash is what is sent, not the plain password.
                        var md5 = login.GetMd5(PermissionHelper.Strip(savedLogin.Password));

                        if (!String.IsNullOrWhiteSpace(savedLogin.EmailOrPhone))
                        {
                            var response = await MainRoot.MainRootInstance.ScooterClient.LoginByPhone(savedLogin.EmailOrPhone,
                                md5,
                                MainRoot.MainRootInstance.DeviceStruct);

                            if (response != null)
                                await GetUser(response);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// CurrentUser is assigned before GetMyAccount is called, so the account request already
        /// carries the new token. If GetMyAccount fails, the user stays set, but the menu isn't
        /// told to refresh.
        /// </summary>
        private async Task GetUser(Repo.WebShared.WebServices.UserService.LoginResponse response)
        {
            MainRoot.MainRootInstance.CurrentUser = new Repo.WebShared.WebServices.Common.LogedUser
            {
                UserId = response.UserId,
                UserToken = response.UserLoginToken,
                SecretHash = MainRoot.MainRootInstance.WebServiceHash,
                LanguageKey = Resources.AppResourceShared.Culture.ToString()
            };
            if (await MainRoot.MainRootInstance.GetMyAccount())
            {
                RefreshLoginData();                
                MessagingCenter.Send<HistoryViewModel>(this, "RefreshMenu");
            }
        }

        async Task ExecuteLoadItemsCommand()
        {
            // The IsBusy guard drops repeated taps while a load is running. The finally block
            // resets it even after an exception, so later loads can still start.
            if (IsBusy) return;
            IsBusy = true;

            try
            {
                // The list is cleared before the request. When GetItemsAsync returns null, with no
                // user or after a failure, the page shows an empty history.
                Items.Clear();
                var items = await GetItemsAsync(true);
                if (items != null)
                {
                    foreach (var item in items) Items.Add(item);
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Returns null in two cases: when there is no CurrentUser, or when the request fails. Any
        /// exception, including the one thrown for a server-side ErrorInfo, is caught here. The
        /// user then sees a "try again" popup, and the caller gets null instead of an exception.
        /// </summary>
        public async Task<IEnumerable<DeviceUsingItem>> GetItemsAsync(bool forceRefresh = false)
        {
            if (MainRoot.MainRootInstance.CurrentUser != null)
                try
                {
                    var res = await MainRoot.MainRootInstance.ScooterClient.GetUserUsingHistory(new Repo.WebShared.WebServices.DeviceService.GetUserUsingHistory.GetUserUsingHistoryRequest
                    {
                        LogedUser = MainRoot.MainRootInstance.CurrentUser
                    });

                    if (res.ErrorInfo != null && res.ErrorInfo.IsError)
                        throw new System.Exception("Ups");

                    List<DeviceUsingItem> tmpList = new List<DeviceUsingItem>();
                    // Each row becomes one DeviceUsingItem, field by field in the same order, so
                    // the result has exactly as many entries as UserHistory.
                    foreach (var row in res.UserHistory)
                    {
                        tmpList.Add(new DeviceUsingItem
                        {
                            DeviceUsingLogId = row.DeviceUsingLogId,
                            AcceptInternalUser = row.AcceptInternalUser,
                            AcceptInternalUserStamp = row.AcceptInternalUserStamp,
                            Cost = row.Cost,
                            CostFromPricePackage = row.CostFromPricePackage,
                            CostGross = row.CostGross,
                            CostPerMinute = row.CostPerMinute,
                            DeviceId = row.DeviceId,
                            DeviceNumber = row.DeviceNumber,
                            DeviceType = row.DeviceType,
                            DistanceKm = row.DistanceKm,
                            EndTime = row.EndTime,
                            IsParking = row.IsParking,
                            IsService = row.IsService,
                            ManualCostValue = row.ManualCostValue,
                            OverflowsMinutes = row.OverflowsMinutes,
                            PackageMinutes = row.PackageMinutes,
                            PackageName = row.PackageName,
                            RegisterNumber = row.RegisterNumber,
                            ReleaseInternalUser = row.ReleaseInternalUser,
                            ReleaseInternalUserStamp = row.ReleaseInternalUserStamp,
                            StartTime = row.StartTime,
                            TotalMinutes = row.TotalMinutes,
                            UserDockNumber = row.UserDockNumber,
                            UserDockType = row.UserDockType,
                            UserName = row.UserName,
                            UserPhoneNumber = row.UserPhoneNumber
                        });
                    }

                    return await Task.FromResult(tmpList);
                }
                catch (Exception)
                {
                    await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new Views.Popups.AlertPopupPage(new Model.Popups.PopupModel(Resources.AppResourceShared.Header_TryAgainInAMinute)));
                }

            return null;
        }
    }
}
