using Rg.Plugins.Popup.Services;
using Scooter.SharedLib.Models.ListViewItems;
using Scooter.SharedLib.Root;
using Scooter.SharedLib.Services.Interfaces;
using Scooter.SharedLib.Views.Pages;
using Scooter.SharedLib.Views.Popups;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AdminDormeLio.Views.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainPage : MasterDetailPage, IMainPage
    {
        private readonly Dictionary<MenuPageType, NavigationPage> MenuPages = new Dictionary<MenuPageType, NavigationPage>();

        public MainPage(string openAppByDeviceNumber)
        {
            MainRoot.MainRootInstance.OpenAppByDeviceNumber = openAppByDeviceNumber;
            MainRoot.MainRootInstance.MainPage = this;

            InitializeComponent();

            MasterBehavior = MasterBehavior.Popover;

            _ = NavigateFromMenu(MenuPageType.Login);
        }

        public void ClearMenuPages()
        {
            MenuPages.Clear();
        }

        public async Task NavigateFromMenu(MenuPageType pageType)
        {
            if (pageType == MenuPageType.ChangeLanguage)
            {
                await PopupNavigation.Instance.PushAsync(new ChangeLanguagePopupPage());
                IsPresented = false;
                return;
            }

            if (!MenuPages.ContainsKey(pageType))
            {
                Page page = CreatePage(pageType);
                if (page == null)
                    return;
                MenuPages.Add(pageType, new NavigationPage(page));
            }

            var newPage = MenuPages[pageType];
            if (Detail != newPage)
                Detail = newPage;
            IsPresented = false;
        }

        private static Page CreatePage(MenuPageType pageType)
        {
            switch (pageType)
            {
                case MenuPageType.Login:
                case MenuPageType.LoginByAdmin:
                    return new LoginByAdminPage();
                case MenuPageType.AdminVehicleDetails:
                    return new AdminVehicleDetailsPage();
                case MenuPageType.ForgotPassword:
                    return new ForgotPasswordPage();
                case MenuPageType.Map:
                    return new MapPage();
                case MenuPageType.Contact:
                    return new ContactPage();
                case MenuPageType.MyConsents:
                    return new MyConsentsPage();
                case MenuPageType.Package:
                    return new PackagePage();
                case MenuPageType.MyAccount:
                    return new MyAccountPage();
                case MenuPageType.Invoices:
                    return new InvoicePage();
                default:
                    return null;
            }
        }
    }
}
