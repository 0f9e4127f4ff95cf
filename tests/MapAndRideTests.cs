using Mapsui.Geometries;
using Mapsui.Layers;
using Mapsui.Projection;
using Mapsui.Providers;
using Mapsui.UI.Forms;
using Rg.Plugins.Popup.Services;
using Scooter.Repo.WebShared.WebServices.DeviceService.GetNearDevice;
using Scooter.Repo.WebShared.WebServices.DeviceService.GetUserUsingHistory;
using Scooter.SharedLib.Controls.Header;
using Scooter.SharedLib.Map;
using Scooter.SharedLib.Models.ListViewItems;
using Scooter.SharedLib.Views.Pages;
using Scooter.SharedLib.Views.Popups;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;
using ZXing.Net.Mobile.Forms;
using static Scooter.Tests.RunningApp;

namespace Scooter.Tests
{
    public class MapAndRideTests
    {
        private static readonly BoundingBox World = new BoundingBox(-2e7, -2e7, 2e7, 2e7);

        // What the map's layers hold at the view's zoom: the free vehicles (through ClusterProvider) and the user's own one.
        private static List<IFeature> Features(MapView map, bool free) => map.Map.Layers.OfType<Layer>()
            .Where(l => l.Name == "DeviceLayer" && l.DataSource is ClusterProvider == free)
            .SelectMany(l => l.GetFeaturesInView(World, map.Viewport.Resolution)).ToList();

        private static string[] Numbers(MapView map, bool free = true) =>
            Features(map, free).OfType<DeviceClusterFeature>().Select(f => f.DeviceDto?.DeviceNumber ?? f.DeviceUsingDto.DeviceNumber).OrderBy(n => n).ToArray();

        private static void Select(MapView map, string number) =>
            map.SendInfo(Features(map, true).OfType<DeviceClusterFeature>().Single(f => f.DeviceDto.DeviceNumber == number));

        // Where a latitude and longitude stand on the map, to the metre, and the view's centre there.
        private static (double, double) At(double lat, double lon) => Metres(SphericalMercator.FromLonLat(lon, lat));

        private static (double, double) Centre(MapView map) => Metres(map.Viewport.Center);

        private static (double, double) Metres(Point point) => (Math.Round(point.X), Math.Round(point.Y));

        private static List<string> Texts(Element root) => All<Label>(root).Select(l => l.Text).ToList();

        private static Image Img(Element root, string file) => All<Image>(root).Single(i => (i.Source as FileImageSource)?.File == file);

        private static bool IsShown(Element e) => e == null || (!(e is VisualElement v) || v.IsVisible) && IsShown(e.Parent);

        private static string[] Visible(DeviceDetail detail) => All<Button>(detail).Where(b => b.IsVisible).Select(b => b.Text).ToArray();

        private static async Task<(MapPage, MapView)> Map(RunningApp app)
        {
            var page = await app.Shows<MapPage>();
            var map = All<MapView>(page).Single();
            await Until(() => Numbers(map).Length == 7 - Numbers(map, false).Length, "the vehicles show");
            return (page, map);
        }

        private static async Task Reserve(MapPage page, MapView map, string number)
        {
            Select(map, number);
            Button(page, "Rezerwacja i Uruchom").SendClicked();
            Assert.StartsWith("Brawo! Masz czas do ", await Alert());
        }

        [Fact]
        public async Task TheMapShowsVehiclesAndAreasAroundTheGpsPositionAndATappedVehiclesDetails()
        {
            using var app = new RunningApp();
            Geolocation.SetLocation(new Location(52.24, 21.02));
            await app.SignInUser();
            var (page, map) = await Map(app);

            Assert.Equal(new[] { "1001", "1002", "1003", "2001", "3001", "3002", "9001" }, Numbers(map));
            Assert.Equal(2, map.Map.Layers.OfType<Layer>().Single(l => l.Name == "Areas").GetFeaturesInView(World, 1).Count(f => f.Geometry is Polygon));
            Assert.Equal(At(52.24, 21.02), Centre(map));
            Assert.Equal(52.24, map.MyLocationLayer.MyLocation.Latitude);

            Select(map, "1002");
            Assert.True(IsShown(Label(page, "1002")));
            Assert.Subset(Texts(page).ToHashSet(), new HashSet<string> { "Skuter Niu NQi", "1002", "0,79", "0,25", "119,00", "5,00", "2,00", "45 km" });
            Assert.True(Img(page, "PartnerDormeLio.png").IsVisible);
            Assert.True(Button(page, "Rezerwacja i Uruchom").IsVisible);

            Select(map, "9001");
            Assert.False(Button(page, "Rezerwacja i Uruchom").IsVisible);
            Button(page, "BriviLix").SendClicked();
            Assert.Equal(new Uri("https://play.google.com/store/apps/details?id=pl.lorralia.brivilix"), Launcher.Opened.Single());
        }

        [Fact]
        public async Task SignedOutWithoutGpsTheMapCentresOnWarsawOpensTheRouteAndReservesOnlyForUsers()
        {
            using var app = new RunningApp();
            await app.Open(MenuPageType.Map);
            var (page, map) = await Map(app);
            Assert.Equal(At(52.2297, 21.0122), Centre(map));

            Select(map, "1002");
            Tap(Img(page, "MapNavigation.png"));
            Assert.Equal(new Uri("geo:52.2318,21.0060?q=52.2318,21.0060"), Launcher.Opened.Single());

            Button(page, "Rezerwacja i Uruchom").SendClicked();
            Assert.Equal("Dostępne tylko dla zalogowanych użytkowników", await Alert());
        }

        [Fact]
        public async Task ReservingFromTheMapShowsTheVehicleReservedAndRefusesWithoutASelectionOrASecondTime()
        {
            using var app = new RunningApp();
            await app.SignInUser();
            var (page, map) = await Map(app);
            var detail = All<DeviceDetail>(page).Single();

            await Reserve(page, map, "1002");

            await Until(() => Numbers(map, false).SequenceEqual(new[] { "1002" }) && !Numbers(map).Contains("1002"), "1002 leaves the free vehicles");
            await Until(() => detail.IsVisible && Visible(detail).SequenceEqual(new[] { "Anuluj", "Uruchom" }), "the reservation shows");
            Assert.Contains("Rezerwacja", Texts(detail));
            Assert.Contains("1002", Texts(detail));
            await Until(() => Texts(detail).Contains("Do końca rezerwacji:"), "the countdown shows");
            Assert.Matches("^00:1[45]:\\d\\d$", Texts(detail).Last());

            map.SendInfo(Features(map, false).Single());
            Button(page, "Rezerwacja i Uruchom").SendClicked();
            Assert.Equal("Wybierz pojazd na mapie ponownie", await Alert());

            Select(map, "1001");
            Button(page, "Rezerwacja i Uruchom").SendClicked();
            Assert.Equal("Masz już zarezerwowany lub używany pojazd", await Alert());
        }

        [Fact]
        public async Task OpeningWithANumberSelectsThatVehicleAndAScannedQrCodeSelectsAnother()
        {
            using var app = new RunningApp("2001");
            await app.SignInUser();
            var (page, map) = await Map(app);
            await Until(() => Texts(page).Contains("2001"), "2001 is selected");
            Assert.Equal(At(52.248, 21.013), Centre(map));

            Tap(Img((View)page.GetValue(NavigationPage.TitleViewProperty), "qricon.png"));
            (await app.Shows<ZXingScannerPage>()).RaiseScanResult(new ZXing.Result("https://dormelio.example/v/4711", null, null, ZXing.BarcodeFormat.QR_CODE));
            Assert.Equal("Nie znaleziono pojazdu o numerze 4711", await Alert());
            await page.Navigation.PopAsync();

            Tap(Img((View)page.GetValue(NavigationPage.TitleViewProperty), "qricon.png"));
            (await app.Shows<ZXingScannerPage>()).RaiseScanResult(new ZXing.Result("https://dormelio.example/v/3001", null, null, ZXing.BarcodeFormat.QR_CODE));
            await app.Shows<MapPage>();
            await Until(() => Texts(page).Contains("3001"), "3001 is selected");
            Assert.Equal(At(52.222, 21.015), Centre(map));

            // with no connection the map still shows again, and a scan asks to try again
            app.Offline();
            await app.Open(MenuPageType.Contact);
            await app.Open(MenuPageType.Map);
            Tap(Img((View)page.GetValue(NavigationPage.TitleViewProperty), "qricon.png"));
            (await app.Shows<ZXingScannerPage>()).RaiseScanResult(new ZXing.Result("https://dormelio.example/v/3002", null, null, ZXing.BarcodeFormat.QR_CODE));
            Assert.Equal("Spróbuj ponownie za chwilę", await Alert());
            app.Online();
        }

        [Fact]
        public async Task VehicleControlCancelsRunsParksAndRunsAgain()
        {
            using var app = new RunningApp();
            await app.SignInUser();
            var (page, map) = await Map(app);
            var detail = All<DeviceDetail>(page).Single();

            await Reserve(page, map, "1002");
            await Until(() => detail.IsVisible && Visible(detail).SequenceEqual(new[] { "Anuluj", "Uruchom" }), "the reservation shows");
            Button(detail, "Anuluj").SendClicked();
            Assert.Equal("Rezerwacja anulowana", await Alert());
            await Until(() => !detail.IsVisible && Numbers(map).Contains("1002"), "1002 is free again");

            await Reserve(page, map, "1002");
            await Until(() => Visible(detail).SequenceEqual(new[] { "Anuluj", "Uruchom" }), "the reservation shows");
            Button(detail, "Uruchom").SendClicked();
            await Until(() => Visible(detail).SequenceEqual(new[] { "Zakończ", "Pł. parking" }) && Texts(detail).Contains("Korzystasz z pojazdu od:"), "the ride shows");
            Assert.Contains("Jazda", Texts(detail));
            Assert.Matches("^00:00:\\d\\d$", Texts(detail).Last());

            Button(detail, "Pł. parking").SendClicked();
            Assert.StartsWith("Pojazd jest na płatnym parkingu.", await Alert());
            await Until(() => Visible(detail).SequenceEqual(new[] { "Uruchom", "Zakończ" }), "the parking shows");

            Button(detail, "Uruchom").SendClicked();
            Assert.Equal("Jesteś w trakcie jazdy", await Alert());
            await Until(() => Visible(detail).SequenceEqual(new[] { "Zakończ", "Pł. parking" }), "the ride shows again");
        }

        [Fact]
        public async Task FinishingARideAsksForTheHelmetThenEndsItAndBillsIt()
        {
            using var app = new RunningApp();
            var user = await app.SignInUser();
            await Ride(2, finish: false);
            await app.Open(MenuPageType.Contact);
            await app.Open(MenuPageType.Map);
            var (page, map) = await Map(app);
            var detail = All<DeviceDetail>(page).Single();
            await Until(() => detail.IsVisible && Visible(detail).Contains("Zakończ"), "the ride shows");

            Button(detail, "Zakończ").SendClicked();
            await Until(() => PopupNavigation.Instance.PopupStack.LastOrDefault() is FinishDrivePopupPage, "the finish-drive popup shows");
            var popup = PopupNavigation.Instance.PopupStack.Last();
            Button(popup, "Zamknij i wyślij").SendClicked();
            Assert.True(Label(popup, "Najpierw musisz odłożyć kask").IsVisible);
            Assert.Contains(popup, PopupNavigation.Instance.PopupStack);

            Tap(All<Image>(popup).First());
            Button(popup, "Zamknij i wyślij").SendClicked();
            Assert.Equal("Dziękujemy za wspólną przygodę!", await Alert());
            await Until(() => !detail.IsVisible && Numbers(map).Contains("1002"), "1002 is free again");
            var ride = (await Root.ScooterClient.GetUserUsingHistory(new GetUserUsingHistoryRequest { LogedUser = user })).UserHistory.Single();
            Assert.Equal(("1002", 5.00m), (ride.DeviceNumber, ride.Cost));
            Assert.Equal(-5.00m, (await Root.ScooterClient.GetMyAccount(user)).Ballance);
        }

        [Fact]
        public async Task NearbyVehiclesShowTheNearestGoOnReserveOpenTheMapAndClose()
        {
            using var app = new RunningApp();
            var user = await app.SignInUser();
            var detail = new DeviceDetail();
            var nav = new UserNavigation { DeviceDetail = detail };
            var host = new ContentPage { Content = new StackLayout { Children = { detail, nav } } };
            nav.NavigationMenu = host.Navigation;
            await app.Shown.Navigation.PushAsync(host);

            Geolocation.SetFailure(new PermissionException());
            nav.OnAppearing();
            Assert.False(nav.IsVisible);
            Geolocation.SetFailure(null);

            Geolocation.SetLocation(new Location(50.06, 19.94));
            nav.OnAppearing();
            await Until(() => !nav.IsVisible, "nothing near Kraków: hidden");

            Geolocation.SetLocation(new Location(52.23, 21.01));
            nav.OnAppearing();
            await Until(() => nav.IsVisible && Texts(nav).Contains("1001"), "the nearest vehicle shows");
            Assert.Subset(Texts(nav).ToHashSet(), new HashSet<string> { "WA 1001S", " 0,89 zł", " 0,29 zł", " 129,00 zł", " 60 km" });
            var near = (await Root.ScooterClient.GetNearDevice(new GetNearDeviceRequest { LogedUser = user, Lat = 52.23m, Lon = 21.01m })).DevicesUsingDto;
            Button(nav, "Next").SendClicked();
            Assert.Contains("1002", Texts(nav));
            for (int i = 1; i < near.Count; i++)
                Button(nav, "Next").SendClicked();
            Assert.Contains("1001", Texts(nav));

            Button(nav, "Next").SendClicked();
            Button(nav, "Reservation").SendClicked();
            Assert.StartsWith("Brawo! Masz czas do", await Alert());
            await Until(() => detail.IsVisible && Texts(detail).Contains("1002"), "the reservation shows");
            Assert.Equal("Reservation", (await Root.ScooterClient.GetMyDevice(user)).DeviceUsingDto.UsingMode);
            await Until(() => Texts(nav).Contains("1001"), "the list is read again");

            Button(nav, "Mapa").SendClicked();
            var map = await app.Shows<MapPage>();
            await Until(() => Texts(map).Contains("1001"), "the map opens at the vehicle shown");
            var mapDetail = All<DeviceDetail>(map).Single();
            await Until(() => mapDetail.IsVisible && !Numbers(All<MapView>(map).Single()).Contains("1002"), "the map shows the reservation");
            Button(mapDetail, "Anuluj").SendClicked();
            Assert.Equal("Rezerwacja anulowana", await Alert());
            await Until(() => Numbers(All<MapView>(map).Single()).Contains("1002"), "the map shows 1002 free again");
            await map.Navigation.PopAsync();

            Tap(Img(nav, "close.png"));
            Assert.False(nav.IsVisible);
        }

        [Fact]
        public async Task TheBannerShowsTheAdvertisementAfterItsWaitAndASwipeRightHidesAndShowsIt()
        {
            using var app = new RunningApp();
            var banner = new HeaderMain();
            await app.Shown.Navigation.PushAsync(new ContentPage { Content = banner });
            var image = All<Image>(banner).Single();

            await Until(() => image.Source is StreamImageSource, "the advertisement shows");
            var shown = new MemoryStream();
            (await ((StreamImageSource)image.Source).Stream(CancellationToken.None)).CopyTo(shown);
            var ad = (await Root.ScooterClient.GetAdvertisment(null)).AdvertismentResponse.Image;
            Assert.Equal(Convert.FromBase64String(ad), shown.ToArray());

            var layout = All<StackLayout>(banner).Single();
            var swipe = layout.GestureRecognizers.OfType<SwipeGestureRecognizer>().Single();
            swipe.SendSwiped(layout, SwipeDirection.Right);
            Assert.False(image.IsVisible);
            swipe.SendSwiped(layout, SwipeDirection.Right);
            Assert.True(image.IsVisible);
            var clock = System.Diagnostics.Stopwatch.StartNew();
            swipe.SendSwiped(layout, SwipeDirection.Left);
            Assert.True(clock.ElapsedMilliseconds < 1000, "a swipe left does not hold the screen");
        }
    }
}
