using Mapsui.Geometries;
using Mapsui.Layers;
using Mapsui.Projection;
using Mapsui.UI.Forms;
using Plugin.Media;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using Rg.Plugins.Popup.Services;
using Scooter.Repo.WebShared.WebServices.DeviceService.LockDevice;
using Scooter.Repo.WebShared.WebServices.DeviceService.ReservationDevice;
using Scooter.Repo.WebShared.WebServices.DeviceService.UnlockDevice;
using Scooter.Repo.WebShared.WebServices.LogedUserService;
using Scooter.SharedLib.Models.ListViewItems;
using Scooter.SharedLib.ViewModels.Pages;
using Scooter.SharedLib.Views.Pages;
using Scooter.SharedLib.Views.Tabs;
using SkiaSharp;
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xunit;
using static Scooter.Tests.RunningApp;

namespace Scooter.Tests
{
    public class HistoryAndAccountTests
    {
        private static async Task<HistoryPage> ShowHistory(RunningApp app, int rides)
        {
            var page = new HistoryPage();
            await app.Shown.Navigation.PushAsync(page);
            await Until(() => All<ViewCell>(page).Count() == rides, $"{rides} rides are listed");
            return page;
        }

        private static bool Visible(VisualElement e) => e == null || e.IsVisible && Visible(e.Parent as VisualElement);

        private static string[] Texts(Element root) => All<Label>(root).Where(Visible).Select(l => l.Text).ToArray();

        [Fact]
        public async Task HistoryListsTheRidesNewestFirstAndChoosingOneOpensItsRoute()
        {
            using var app = new RunningApp();
            await app.SignInUser();
            await Ride(1);
            await Ride(2);

            var page = await ShowHistory(app, 2);
            var newest = All<ViewCell>(page).First();
            var ride = (DeviceUsingItem)newest.BindingContext;
            Assert.Equal(new[] { "Numer", "1002", "5,00 zł", $"{ride.StartTime:g}", $"{ride.EndTime:g}", "Czas użytkowania", "1 min" }, Texts(newest));

            var list = All<ListView>(page).Single();
            list.SelectedItem = ride;
            var detail = await app.Shows<HistoryDetailPage>();
            Assert.Null(list.SelectedItem);
            Assert.Equal("1002", detail.Title);
        }

        [Fact]
        public async Task ARidesRouteIsDrawnAndFittedWithItsInfoAndARideWithoutPositionsIsArchived()
        {
            using var app = new RunningApp();
            await app.SignInUser();
            await Ride(2);
            var ride = (DeviceUsingItem)All<ViewCell>(await ShowHistory(app, 1)).Single().BindingContext;

            var detail = new HistoryDetailPage(new HistoryDetailViewModel(ride));
            var info = detail.FindByName<StackLayout>("VehicleInfoWindow");
            await Until(() => info.IsVisible, "the info window shows");
            var map = All<MapView>(detail).Single();
            var line = (LineString)((Layer)map.Map.Layers.Single(l => l.Name == "TrackLogs")).DataSource
                .GetFeaturesInView(new BoundingBox(-1e8, -1e8, 1e8, 1e8), 1).First().Geometry;
            var start = SphericalMercator.FromLonLat(21.006, 52.2318);
            Assert.Equal(2, line.Vertices.Count);
            Assert.Equal((start.X, start.Y), (line.Vertices[0].X, line.Vertices[0].Y));
            Assert.Equal((start.X, start.Y), (map.Viewport.Center.X, map.Viewport.Center.Y));
            Assert.Equal(new[] { "Start", $"{ride.StartTime:g}", "Koniec", $"{ride.EndTime:g}", "Koszt", "5,00 zł", "Koszt za minutę", "0,79 zł" }, Texts(info));

            app.Offline();
            var offline = new HistoryDetailPage(new HistoryDetailViewModel(ride));
            Assert.Equal("Spróbuj ponownie za chwilę", await Alert());
            Assert.False(offline.FindByName<StackLayout>("VehicleInfoWindow").IsVisible);
            app.Online();

            await Ride(1, finish: false);
            var running = new HistoryDetailPage(new HistoryDetailViewModel(new DeviceUsingItem { DeviceUsingLogId = 2 })); // one position yet
            Assert.Equal("Route details have been moved to the archive. Contact the administrator.", await Alert());
            Assert.False(running.FindByName<StackLayout>("VehicleInfoWindow").IsVisible);
        }

        [Fact]
        public async Task WithNobodySignedInTheHistorySignsInFromTheSavedIdentity()
        {
            using var app = new RunningApp();
            var user = await app.SignInUser();
            await Ride(3);

            Root.CurrentUser = null; // nobody signed in, the identity saved (as a start of the user app leaves it)

            await ShowHistory(app, 1);
            Assert.Equal((user.UserId, user.UserToken), (Root.CurrentUser.UserId, Root.CurrentUser.UserToken));
        }

        private static async Task<MyAccountPage> OpenMyAccount(RunningApp app, string tab = null)
        {
            await app.Open(MenuPageType.MyAccount);
            var page = await app.Shows<MyAccountPage>();
            if (tab != null) Tap(page.FindByName<StackLayout>(tab + "StackLayout"));
            return page;
        }

        private static bool Shows<TView>(MyAccountPage page) where TView : View => ((Grid)All<TView>(page).Single().Parent).IsVisible;

        [Fact]
        public async Task MyAccountTabsSwitchTheViewAndReadTheCardAndThePictureCountOnAppearing()
        {
            using var app = new RunningApp();
            var user = await app.SignInUser();
            await Root.ScooterClient.SaveCard(new SaveCardRequest { LogedUser = user, CardNumber = "4111111111111111" });
            await Root.ScooterClient.AddFilesAccount(user, "AAAA", null);

            var page = await OpenMyAccount(app);
            Assert.True(Shows<MyAccountAccountView>(page));
            Tap(page.FindByName<StackLayout>("DocumentsStackLayout"));
            Assert.Equal((false, true, false), (Shows<MyAccountAccountView>(page), Shows<MyAccountDocumentsView>(page), Shows<MyAccountPaymentView>(page)));
            await Until(() => Texts(page).Contains("Liczba wysłanych zdjęć: 1"), "the count shows");
            Tap(page.FindByName<StackLayout>("PaymentStackLayout"));
            Assert.Equal((false, false, true), (Shows<MyAccountAccountView>(page), Shows<MyAccountDocumentsView>(page), Shows<MyAccountPaymentView>(page)));
            await Until(() => Texts(page).Contains("**** **** **** 1111"), "the card shows");
        }

        [Fact]
        public async Task AccountTabChangesThePhoneWithThePinAndSavesThePersonalData()
        {
            using var app = new RunningApp();
            await app.SignInUser();
            var view = All<MyAccountAccountView>(await OpenMyAccount(app)).Single();
            var sms = new StringWriter();
            var console = Console.Out;
            Console.SetOut(sms);
            try
            {
                Button(view, "ZMIEŃ NUMER").SendClicked();
                Assert.Equal("Musisz podać numer telefonu", await Alert());
                Entry(view, "Nowy numer telefonu").Text = "600111222";
                Button(view, "ZMIEŃ NUMER").SendClicked();
                Assert.Equal("Wysłaliśmy kod PIN SMS-em na numer 600111222", await Alert());
            }
            finally { Console.SetOut(console); }
            var pin = Regex.Match(sms.ToString(), @"SMS do 600111222: .*: (\d+)").Groups[1].Value;

            Entry(view, "Kod").Text = "0000";
            Button(view, "Potwierdź").SendClicked();
            Assert.Equal("Nieprawidłowy kod PIN", await Alert());
            Entry(view, "Kod").Text = pin;
            Button(view, "Potwierdź").SendClicked();
            await Until(() => Texts(view).Contains("TELEFON: 600111222") && All<Image>(view).Any(i => i.Source is FileImageSource f && f.File == "TrueFlag.png"), "the new number shows verified");

            Entry(view, "Imię").Text = "Ola";
            Entry(view, "Nazwisko").Text = "Nowak";
            Entry(view, "Miasto").Text = "Warszawa";
            Entry(view, "Ulica").Text = "Prosta";
            Entry(view, "PESEL").Text = "90010112345";
            Button(view, "ZAPISZ").SendClicked();
            Assert.Equal("Dane zostały zapisane", await Alert());
            await Until(() => All<Image>(view).Any(i => i.Source is FileImageSource f && f.File == "bike.png"), "the bike access shows");
            var data = Root.MyAccount.AccountData;
            Assert.Equal(("Ola", "Nowak", "Warszawa", "Prosta", "90010112345", true), (data.FirstName, data.LastName, data.City, data.StreetName, data.Pesel, data.CanRentBikeAndKickScooter));

            app.Offline(); // no connection: each asks to check it
            Entry(view, "Nowy numer telefonu").Text = "600333444";
            Entry(view, "Kod").Text = "1234";
            foreach (var button in new[] { "ZMIEŃ NUMER", "Potwierdź", "ZAPISZ" })
            {
                Button(view, button).SendClicked();
                Assert.StartsWith("Connection refused", await Alert());
            }
            app.Online();
        }

        private static string Photo(int width, int height)
        {
            var path = Path.Combine(Directory.CreateTempSubdirectory("photo-").FullName, "photo.png");
            using var bitmap = new SKBitmap(width, height);
            bitmap.Erase(SKColors.Teal);
            File.WriteAllBytes(path, SKImage.FromBitmap(bitmap).Encode(SKEncodedImageFormat.Png, 100).ToArray());
            return path;
        }

        private static (int, int) Size(string base64)
        {
            using var bitmap = SKBitmap.Decode(Convert.FromBase64String(base64));
            return (bitmap.Width, bitmap.Height);
        }

        [Fact]
        public async Task DocumentsTakeAPhotoAndPickOneResizedAndSendBothRaisingTheCount()
        {
            using var app = new RunningApp();
            await app.SignInUser();
            var view = All<MyAccountDocumentsView>(await OpenMyAccount(app, "Documents")).Single();
            var documents = (MyAccountDocumentsViewModel)view.BindingContext;
            Button(view, "Wyślij").SendClicked();
            Assert.Equal("Musisz wybrać plik", await Alert());

            CrossMedia.Current.CameraPhoto = Photo(1200, 600);
            CrossMedia.Current.GalleryPhoto = Photo(300, 900);
            CrossPermissions.Current.Status = PermissionStatus.Unknown;
            CrossPermissions.Current.Answer = PermissionStatus.Granted;
            var taps = All<Image>(view).Where(i => i.GestureRecognizers.Any()).ToList(); // camera, gallery: front; camera, gallery: back
            Tap(taps[0]);
            Tap(taps[3]);
            await Until(() => documents.FirstSideDocumentImageBase64 != null && documents.SecondSideDocumentImageBase64 != null, "both photos are taken");
            Assert.Equal(PermissionStatus.Granted, CrossPermissions.Current.Status);
            Assert.Equal(((600, 300), (200, 600)), (Size(documents.FirstSideDocumentImageBase64), Size(documents.SecondSideDocumentImageBase64)));
            Assert.Equal(2, All<Image>(view).Count(i => i.Source is StreamImageSource && Visible(i)));
            Assert.DoesNotContain("Przód dokumentu", Texts(view));

            Button(view, "Wyślij").SendClicked();
            Assert.Equal("Dokumenty zostały wysłane do weryfikacji", await Alert());
            await Until(() => Texts(view).Contains("Liczba wysłanych zdjęć: 2"), "the count is up by two");
            Assert.Equal(new[] { "Przód dokumentu", "Tył dokumentu" }, Texts(view).Where(t => t.EndsWith("dokumentu")));
        }

        [Fact]
        public async Task TopUpOpensThePaymentPageOnlyAfterOkAndPromotionCodesCredit()
        {
            using var app = new RunningApp();
            var user = await app.SignInUser();
            var view = All<MyAccountPaymentView>(await OpenMyAccount(app, "Payment")).Single();
            var amount = All<Entry>(view).First();
            amount.Text = "0";
            Button(view, "Doładuj konto").SendClicked();
            Assert.Equal("Podaj poprawną kwotę", await Alert());

            amount.Text = "30";
            Button(view, "Doładuj konto").SendClicked();
            await Until(() => TopAlert?.Message == "Zostaniesz przekierowany do płatności na kwotę 30 zł", "the confirmation shows");
            Button(PopupNavigation.Instance.PopupStack.Last(), "Anuluj").SendClicked();
            Entry(view, "Kod").Text = "START10";
            Button(view, "Użyj kodu").SendClicked();
            Assert.Equal("Kod został wykorzystany", await Alert());
            Entry(view, "Kod").Text = "LATO99";
            Button(view, "Użyj kodu").SendClicked();
            Assert.Equal("Nieprawidłowy kod promocyjny", await Alert());
            await Task.Delay(300);
            Assert.Empty(Device.OpenedUris);

            Button(view, "Doładuj konto").SendClicked();
            Assert.StartsWith("Zostaniesz przekierowany", await Alert());
            await Until(() => Device.OpenedUris.Count == 1, "the payment page opens");
            Assert.StartsWith(app.Service.BaseUrl + "pay/", Device.OpenedUris.Single().ToString());
            Assert.Equal(10, (await Root.ScooterClient.GetMyAccount(user)).Ballance);
        }

        [Fact]
        public async Task ACardNeedsItsTermsAndValidDataThenShowsMaskedInVerificationUntilDeleted()
        {
            using var app = new RunningApp();
            await app.SignInUser();
            var view = All<MyAccountPaymentView>(await OpenMyAccount(app, "Payment")).Single();
            var payment = (MyAccountPaymentViewModel)view.BindingContext;
            var save = Button(view, "Zapisz kartę");
            await Until(() => Visible(save), "the card form shows");
            save.SendClicked();
            Assert.Equal("Najpierw zaakceptuj zasady płatności kartą", await Alert());

            Tap(All<Image>(view).Single(i => i.GestureRecognizers.OfType<TapGestureRecognizer>().Any(t => t.Command == payment.CheckAcceptUseCard)));
            var card = All<Entry>(view).Skip(2).ToArray(); // number, month, year, CVV
            (card[0].Text, card[1].Text, card[2].Text) = ("1234", "13", "27");
            save.SendClicked();
            var errors = new[] { "Niepoprawna długość numeru karty", "Wybierz miesiąc od 1 do 12", "Musisz podać kod CVV" };
            Assert.Equal(errors, Texts(view).Intersect(errors));
            Assert.Empty(Device.OpenedUris);

            (card[0].Text, card[1].Text, card[3].Text) = ("4111111111111111", "12", "123");
            save.SendClicked();
            await Until(() => Texts(view).Contains("**** **** **** 1111"), "the saved card shows");
            Assert.Contains("Trwa weryfikacja karty", Texts(view));
            Assert.False(Visible(save));
            Assert.StartsWith(app.Service.BaseUrl + "pay/", Device.OpenedUris.Single().ToString());

            app.Offline();
            Button(view, "Usuń kartę").SendClicked();
            await Alert();
            Assert.True(payment.CurrentCardIsVisible);
            app.Online();
            Button(view, "Usuń kartę").SendClicked();
            await Until(() => Visible(save), "the card form shows again");
            Assert.DoesNotContain("**** **** **** 1111", Texts(view));
        }
    }
}
