/*
 * Drives the side menu from the shared MainRoot instance. It shows the signed-in account's name
 * and login, plus a one-item menu list chosen by login state. A logout command ends the session on
 * the server, clears the session fields on App.MainRoot, rebuilds the menu and navigates to the
 * login page. Other view models that post "RefreshMenu" make it rebuild the list and re-raise its
 * bound properties.
 */
using Scooter.SharedLib.Model.Popups;
using Scooter.SharedLib.Models.ListViewItems;
using Scooter.SharedLib.Resources;
using Rg.Plugins.Popup.Services;
using Scooter.SharedLib.Root;
using Scooter.SharedLib.Utils;
using Scooter.SharedLib.ViewModels;
using Scooter.SharedLib.ViewModels.Pages;
using Scooter.SharedLib.ViewModels.Tabs;
using Scooter.SharedLib.Views.Popups;
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Xamarin.Forms;

namespace AdminDormeLio.ViewModels.Pages
{
    public class MenuViewModel : BaseViewModel
    {
        /// <summary>
        /// Taken once from MainRoot.MainRootInstance in the constructor; IsLogin reads it without a
        /// null check.
        /// </summary>
        public MainRoot _mainRoot;

        /// <summary>
        /// Both fall back to an empty string, for example after logout sets MyAccount to null.
        /// </summary>
        public string Email => _mainRoot?.MyAccount?.Login ?? string.Empty;
        public string Name => _mainRoot?.MyAccount?.Name ?? string.Empty;

        public bool IsLogin => _mainRoot.IsLoged;

        public string LogOutButtonText => AppResourceShared.Menu_LogOut;

        public ICommand LogoutCommand { private set; get; }  

        public ObservableCollection<HomeMenuItem> menuItems { get; set; }

        public MenuViewModel() 
        { 
            _mainRoot = MainRoot.MainRootInstance;
            LogoutCommand = new Command(
                async () =>
                {
                    // Runs before the try block, so a failure here skips the local cleanup and the
                    // failure popup below.
                    await App.MainRoot.ScooterClient.LogoutUser(App.MainRoot.CurrentUser);

                    try
                    {
                        App.MainRoot.CurrentUser = null;
                        App.MainRoot.MyAccount = null;
                        App.MainRoot.CurrentUsingDevice = null;
                        App.MainRoot.CurrentPosition = null;
                        PermissionHelper.LogoutClean();

                        RefreshPage();

                        // MessagingCenter matches subscribers by sender type, so a message sent by
                        // this MenuViewModel does not reach the four subscriptions below.
                        MessagingCenter.Send(this, "RefreshMenu");
                        await App.GetMainPage().NavigateFromMenu(MenuPageType.Login);

                    }
                    catch (Exception ex)
                    {
                        await PopupNavigation.Instance.PushAsync(new AlertPopupPage(new PopupModel(AppResourceShared.Menu_FailedToLogOut + ex.Message)));
                    }

                });

            MessagingCenter.Subscribe<HistoryViewModel>(this,"RefreshMenu", (obj) =>
            {
                RefreshPage();
            });
            MessagingCenter.Subscribe<LoginViewModel>(this,"RefreshMenu", (obj) =>
            {
                RefreshPage();
            });
            MessagingCenter.Subscribe<LoginByAdminViewModel>(this,"RefreshMenu", (obj) =>
            {
                RefreshPage();
            });
            MessagingCenter.Subscribe<MapViewModel>(this, "RefreshMenu", (obj) =>
            {
                RefreshPage();
            });

            menuItems = new ObservableCollection<HomeMenuItem>();

            InitMenu();
        }

        /// <summary>
        /// Always leaves exactly one item: Login when signed out, and the vehicle details page when
        /// signed in.
        /// </summary>
        private void InitMenu()
        {
            menuItems.Clear();
            if (!IsLogin)
            {
                menuItems.Add(new HomeMenuItem { Id = MenuPageType.Login, Title = AppResourceShared.Menu_Login ?? "" });
            }
            if (IsLogin)
            {
                menuItems.Add(new HomeMenuItem { Id = MenuPageType.AdminVehicleDetails, Title = "Szczegóły pojazdu"});
            }
        }


        /// <summary>
        /// Raises change notifications for the bound header properties, then rebuilds the
        /// collection in place.
        /// </summary>
        public void RefreshPage()
        {
            OnPropertyChanged(nameof(IsLogin));
            OnPropertyChanged(nameof(Name));
            OnPropertyChanged(nameof(Email));
            InitMenu();
        }


    }
}
