// Test helper: the app started as the start does it (AdminDormeLio.Linux), against a web service stand-in of its own and
// with a data folder of its own, and driven the way the host drives it: typing, tapping, picking, reading popups.
using AdminDormeLio;
using AdminDormeLio.Views.Pages;
using Plugin.Media;
using Plugin.Permissions;
using Rg.Plugins.Popup.Services;
using Scooter.Repo.WebShared;
using Scooter.Repo.WebShared.Tools;
using Scooter.Repo.WebShared.WebServices.Common;
using Scooter.Repo.WebShared.WebServices.DeviceService.LockDevice;
using Scooter.Repo.WebShared.WebServices.DeviceService.ReservationDevice;
using Scooter.Repo.WebShared.WebServices.DeviceService.UnlockDevice;
using Scooter.Repo.WebShared.WebServices.UserService;
using Scooter.SharedLib.Model.Popups;
using Scooter.SharedLib.Models.ListViewItems;
using Scooter.SharedLib.Root;
using Scooter.SharedLib.ViewModels.Popups;
using Scooter.SharedLib.Views.Pages;
using Scooter.SharedLib.Views.Popups;
using Scooter.SharedLib.Views.Tabs;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

namespace Scooter.Tests
{
    public sealed class RunningApp : IDisposable
    {
        public WebServiceStandIn Service { get; } = new WebServiceStandIn();
        public string DataFolder { get; } = Directory.CreateTempSubdirectory("app-data-").FullName;
        public App App { get; private set; }

        public RunningApp(string openAppByDeviceNumber = null)
        {
            Device.OpenedUris.Clear();
            Launcher.Opened.Clear();
            Geolocation.SetLocation(null);
            Geolocation.SetFailure(null);
            CrossMedia.Current.CameraPhoto = CrossMedia.Current.GalleryPhoto = null;
            CrossPermissions.Current.Status = Plugin.Permissions.Abstractions.PermissionStatus.Granted;
            CrossPermissions.Current.Answer = null;
            Online();
            Start(openAppByDeviceNumber);
        }

        // A start of the program on this phone: same service, same stored files.
        public void Start(string openAppByDeviceNumber = null)
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", DataFolder);
            CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = new CultureInfo("pl-PL");
            CloseEveryPopup();
            App = AdminDormeLio.Linux.Program.Start(openAppByDeviceNumber);
        }

        // The app's async work may still call the service after a test ends (as a phone's would): the service stays up
        // until the test process ends, and the next test starts once this app has settled.
        public void Dispose()
        {
            Thread.Sleep(300);
            CloseEveryPopup();
        }

        private static void CloseEveryPopup()
        {
            while (PopupNavigation.Instance.PopupStack.Count > 0)
                PopupNavigation.Instance.PopAsync().Wait();
        }

        public static MainRoot Root => MainRoot.MainRootInstance;

        // The phone loses its connection: no server answers the app's requests, nor those of a new start, until Online().
        public void Offline() => Connect("http://127.0.0.1:1/");

        public void Online() => Connect(Service.BaseUrl);

        private static void Connect(string url)
        {
            Environment.SetEnvironmentVariable("SCOOTER_WEBSERVICE_URL", url);
            Consts.SetUrl(url, Consts.SecretHash);
        }

        // A user of the service, registered through the client with every consent.
        public static async Task RegisterUser(ScooterClient client, string email = "ola@example.com", string phone = "600700800", string password = "Ola12345")
        {
            var consents = await client.GetRegistrationCheckBoxes(new LogedUser { SecretHash = Consts.SecretHash });
            var registered = await client.RegisterUser(new RegisterUserRequest
            {
                UserEmail = email,
                UserPhoneNumber = phone,
                Password = password,
                ConfirmPassword = password,
                SecretHash = Consts.SecretHash,
                RegulationList = consents.CheckBoxes.Select(c => c.Id).ToList()
            });
            Assert.False(registered.IsError, registered.ErrorMessage);
        }

        // The user logged in through the client, as the company's user app sends it: the password's MD5.
        public static async Task<LogedUser> LogInByClient(ScooterClient client, string emailOrPhone, string password)
        {
            var passHash = Convert.ToHexStringLower(MD5.HashData(Encoding.UTF8.GetBytes(password)));
            var login = await client.LoginByEmailOrPhone(emailOrPhone, passHash, new DeviceStruct("Android", "test"));
            Assert.Null(login.ErrorInfo);
            return new LogedUser { UserId = login.UserId, UserToken = login.UserLoginToken, SecretHash = Consts.SecretHash };
        }

        // A user of the service, registered through the client and signed in through the user login screen (LoginView),
        // as the company's user app does; the app then shows the map.
        public async Task<LogedUser> SignInUser(string email = "ola@example.com", string phone = "600700800", string password = "Ola12345")
        {
            await RegisterUser(Root.ScooterClient, email, phone, password);

            var page = new LoginRegisterPage();
            await Shown.Navigation.PushAsync(page);
            var login = All<LoginView>(page).Single();
            Entry(login, "E-mail lub numer telefonu").Text = email;
            Entry(login, "Hasło").Text = password;
            Button(login, "Zaloguj").SendClicked();
            await Shows<MapPage>();
            await Until(() => Root.MyAccount != null, "the account is read");
            return Root.CurrentUser;
        }

        // A ride of the signed-in user on the vehicle, made through the client (the ride screens are a job of their own):
        // reserve, unlock and, unless told not to, lock.
        public static async Task Ride(int deviceId, bool finish = true)
        {
            await Root.ScooterClient.ReservationDevice(new ReservationDeviceRequest { LogedUser = Root.CurrentUser, DeviceId = deviceId });
            await Root.ScooterClient.UnlockDevice(new UnlockDeviceRequest { LogedUser = Root.CurrentUser, DeviceId = deviceId });
            if (finish)
                Assert.Null((await Root.ScooterClient.LockDevice(new LockDeviceRequest { LogedUser = Root.CurrentUser, DeviceId = deviceId })).ErrorInfo);
        }

        public MainPage MainPage => App.GetMainPage();

        public Page Shown => ((NavigationPage)MainPage.Detail).CurrentPage;

        public List<string> MenuItems => All<Cell>(MainPage.Master).Select(c => ((HomeMenuItem)c.BindingContext).Title).ToList();

        public Task Open(MenuPageType pageType) => MainPage.NavigateFromMenu(pageType);

        public async Task<T> Shows<T>() where T : Page
        {
            await Until(() => Shown is T, $"the detail shows {typeof(T).Name}");
            return (T)Shown;
        }

        public static IEnumerable<T> All<T>(Element root)
        {
            if (root is T match)
                yield return match;
            foreach (var child in root.LogicalChildren)
                foreach (var element in All<T>(child))
                    yield return element;
        }

        public static Entry Entry(Element root, string placeholder) => All<Entry>(root).Single(e => e.Placeholder == placeholder);

        public static Button Button(Element root, string text) => All<Button>(root).Single(b => b.Text == text);

        public static Label Label(Element root, string text) => All<Label>(root).Single(l => l.Text == text);

        public static void Tap(View view)
        {
            foreach (var tap in view.GestureRecognizers.OfType<TapGestureRecognizer>())
                tap.SendTapped(view);
        }

        public static async Task Until(Func<bool> condition, string what)
        {
            var clock = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(clock.ElapsedMilliseconds < 15000, "Timed out waiting until " + what);
                await Task.Delay(20);
            }
        }

        public static PopupViewModel TopAlert => PopupNavigation.Instance.PopupStack.OfType<AlertPopupPage>().LastOrDefault()?.BindingContext as PopupViewModel;

        // Waits for the alert popup, closes it with its OK button, and gives its message.
        public static async Task<string> Alert()
        {
            await Until(() => TopAlert != null, "an alert shows");
            var alert = PopupNavigation.Instance.PopupStack.OfType<AlertPopupPage>().Last();
            var message = ((PopupViewModel)alert.BindingContext).Message;
            All<Button>(alert).Single(b => b.Command == ((PopupViewModel)alert.BindingContext).OkCommand).SendClicked();
            return message;
        }
    }
}
