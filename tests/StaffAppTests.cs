using AdminDormeLio.ViewModels.Pages;
using AdminDormeLio.Views.Pages;
using Scooter.Repo.WebShared;
using Scooter.Repo.WebShared.Tools;
using Scooter.Repo.WebShared.WebServices.Common;
using Scooter.Repo.WebShared.WebServices.DeviceService.GetUserUsingHistory;
using Scooter.Repo.WebShared.WebServices.DeviceService.ReservationDevice;
using Scooter.Repo.WebShared.WebServices.DeviceService.UnlockDevice;
using Scooter.SharedLib.Models.ListViewItems;
using Scooter.SharedLib.Utils;
using Scooter.SharedLib.ViewModels.Pages;
using Scooter.SharedLib.Views.Controls;
using Scooter.SharedLib.Views.Pages;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;
using static Scooter.Tests.RunningApp;

namespace Scooter.Tests
{
    public class StaffAppTests
    {
        private static async Task<AdminVehicleDetailsPage> LogIn(RunningApp app, string password = "dormelio123", bool rememberMe = false)
        {
            var page = await app.Shows<LoginByAdminPage>();
            All<Picker>(page).Single().SelectedItem = "DormeLio";
            Entry(page, "E-mail").Text = "staff@dormelio.example";
            Entry(page, "Hasło").Text = password;
            if (rememberMe != All<CheckBoxView>(page).Single().viewModel.IsChecked)
                Tap(All<Image>(All<CheckBoxView>(page).Single()).First());
            Button(page, "Zaloguj").SendClicked();
            return password == "dormelio123" ? await app.Shows<AdminVehicleDetailsPage>() : null;
        }

        [Fact]
        public async Task StaffLogsInWithTheCompanysAccountAndTheMenuOffersVehicleDetails()
        {
            using var app = new RunningApp();

            await LogIn(app, rememberMe: true);

            Assert.Equal(new[] { "Szczegóły pojazdu" }, app.MenuItems);
            Assert.True(Root.IsLoged);
            Assert.Equal(("DormeLio", Root.CurrentUser.UserId, Root.CurrentUser.UserToken),
                (PermissionHelper.GetAdmin().System, PermissionHelper.GetAdmin().UserId, PermissionHelper.GetAdmin().UserToken));
            var filledIn = (LoginByAdminViewModel)new LoginByAdminPage().BindingContext;
            Assert.Equal(("staff@dormelio.example", "dormelio123", true), (filledIn.Email, filledIn.Password, filledIn.RememberMe));
        }

        [Fact]
        public async Task LoginRulesEmptyFieldsAWrongPasswordAndForgettingTheSavedLogin()
        {
            using var app = new RunningApp();
            var page = await app.Shows<LoginByAdminPage>();

            Button(page, "Zaloguj").SendClicked();
            Assert.True(Label(page, "Musisz podać e-mail lub numer telefonu").IsVisible);
            Assert.True(Label(page, "Hasło nie może być puste").IsVisible);
            Assert.Null(TopAlert);

            await LogIn(app, password: "zle-haslo");
            Assert.Equal("Nieprawidłowy login lub hasło", await Alert());
            Assert.False(Root.IsLoged);

            await LogIn(app, rememberMe: true);
            Assert.NotNull(PermissionHelper.GetLogin());
            Button(app.MainPage.Master, "Wyloguj").SendClicked();
            await LogIn(app, rememberMe: false);
            Assert.Null(PermissionHelper.GetLogin());
        }

#if DEBUG
        [Fact(Skip = "The app resumes a stored staff session only in Release builds.")]
#else
        [Fact]
#endif
        public async Task ANewStartResumesTheStoredStaffSession()
        {
            using var app = new RunningApp();
            await LogIn(app, rememberMe: true);
            var user = Root.CurrentUser;

            app.Start();

            await app.Shows<AdminVehicleDetailsPage>();
            Assert.Equal((user.UserId, user.UserToken), (Root.CurrentUser.UserId, Root.CurrentUser.UserToken));
            Assert.Equal(new[] { "Szczegóły pojazdu" }, app.MenuItems);

            // the session gone, the login remembered: a start with no connection, or one that the service refuses, says so
            // and stays on the login
            PermissionHelper.LogoutClean();
            app.Offline();
            app.Start();
            await Alert();
            Assert.False(Root.IsLoged);
            app.Online();
            app.Start();
            Assert.Equal("Nieprawidłowy login lub hasło", await Alert());
            Assert.False(Root.IsLoged);
        }

        [Fact]
        public async Task StaffSeeAVehicleAndPutItOutOfServiceAndBack()
        {
            using var app = new RunningApp();
            var page = await LogIn(app);

            Entry(page, "Numer pojazdu").Text = "1001";
            Button(page, "Pokaż pojazd").SendClicked();
            await Until(() => All<Label>(page).Any(l => l.Text == "Skuter Niu N1" && l.IsVisible), "the vehicle shows");
            Assert.Contains(All<Label>(page), l => l.Text == "Nr rejestracyjny: WA 1001S");
            Assert.Contains(All<Label>(page), l => l.Text == "Strefa: Strefa Centrum");

            Button(page, "Wyłącz z użytku").SendClicked();
            await Until(() => All<Label>(page).Any(l => l.Text == "Status: Serwis"), "the status changes");
            Assert.DoesNotContain("1001", await FreeVehicles());

            Button(page, "Przywróć do użytku").SendClicked();
            await Until(() => All<Label>(page).Any(l => l.Text == "Status: Wolny"), "the status changes back");
            Assert.Contains("1001", await FreeVehicles());

            Entry(page, "Numer pojazdu").Text = "4711";
            Button(page, "Pokaż pojazd").SendClicked();
            Assert.Equal("Nie znaleziono pojazdu o numerze 4711", await Alert());
        }

        private static async Task<string[]> FreeVehicles() =>
            (await Root.ScooterClient.GetAllFreeDevices(null, Root.DeviceStruct, null, null)).Devices.Select(d => d.DeviceNumber).ToArray();

        [Fact]
        public async Task StaffEndTheRideOfAUserOnTheVehicle()
        {
            using var app = new RunningApp();
            var page = await LogIn(app);
            var client = new ScooterClient();
            var userHash = "YOUR_SERVICE_KEY";
            var staffHash = Consts.SecretHash;
            Consts.SetUrl(app.Service.BaseUrl, userHash);
            await RegisterUser(client);
            var user = await LogInByClient(client, "ola@example.com", "Ola12345");
            var reservation = await client.ReservationDevice(new ReservationDeviceRequest { LogedUser = user, DeviceId = 2 });
            await client.UnlockDevice(new UnlockDeviceRequest { LogedUser = user, DeviceId = 2 });
            Consts.SetUrl(app.Service.BaseUrl, staffHash);

            Entry(page, "Numer pojazdu").Text = reservation.Device.DeviceNumber;
            Button(page, "Pokaż pojazd").SendClicked();
            await Until(() => All<Label>(page).Any(l => l.Text == "Status: Jazda"), "the ride shows");
            Button(page, "Zakończ jazdę").SendClicked();
            await Until(() => All<Label>(page).Any(l => l.Text == "Status: Wolny"), "the vehicle is free");

            Assert.Null((await client.GetMyDevice(user)).DeviceUsingDto);
            var history = await client.GetUserUsingHistory(new GetUserUsingHistoryRequest { LogedUser = user });
            Assert.Equal("1002", history.UserHistory.Single().DeviceNumber);
        }

        [Fact]
        public async Task LogoutTellsTheServiceAndLeavesTheMenuWithLogin()
        {
            using var app = new RunningApp();
            await LogIn(app);
            var oldUser = Root.CurrentUser;

            Button(app.MainPage.Master, "Wyloguj").SendClicked();

            await app.Shows<LoginByAdminPage>();
            Assert.Equal(new[] { "Logowanie" }, app.MenuItems);
            Assert.Equal((false, null, null), (Root.IsLoged, Root.MyAccount, Root.CurrentUsingDevice));
            Assert.Null(PermissionHelper.GetAdmin());
            Assert.True((await Root.ScooterClient.GetMyAccount(oldUser)).ErrorInfo.IsError);
        }

        [Fact]
        public async Task ContactWritesAndCallsThroughTheLauncher()
        {
            using var app = new RunningApp();
            Launcher.Opened.Clear();
            await app.Open(MenuPageType.Contact);
            var page = await app.Shows<ContactPage>();
            var viewModel = (ContactViewModel)page.BindingContext;
            Image ImageFor(System.Windows.Input.ICommand command) =>
                All<Image>(page).Single(i => i.GestureRecognizers.OfType<TapGestureRecognizer>().Any(t => t.Command == command));

            Tap(ImageFor(viewModel.EmailCommand));
            Tap(ImageFor(viewModel.CallCommand));

            Assert.Equal(new object[] { new Uri("mailto:contact@company.example"), new Uri("tel:123456789") }, Launcher.Opened);
        }

        [Fact]
        public void AboutOpensItsWebPage()
        {
            Device.OpenedUris.Clear();

            new AboutViewModel().OpenWebCommand.Execute(null);

            Assert.Equal(new Uri("https://xamarin.com/platform"), Device.OpenedUris.Single());
        }
    }
}
