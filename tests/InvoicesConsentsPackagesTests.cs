using AdminDormeLio.Views.Pages;
using Scooter.Repo.WebShared.WebServices.Common;
using Scooter.Repo.WebShared.WebServices.DeviceService.LockDevice;
using Scooter.Repo.WebShared.WebServices.DeviceService.ReservationDevice;
using Scooter.Repo.WebShared.WebServices.DeviceService.UnlockDevice;
using Scooter.Repo.WebShared.WebServices.LogedUserService;
using Scooter.Repo.WebShared.WebServices.LogedUserService.GetInvoiceFile;
using Scooter.SharedLib.Models.ListViewItems;
using Scooter.SharedLib.Views.Controls;
using Scooter.SharedLib.Views.Pages;
using Scooter.SharedLib.Views.Tabs;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;
using static Scooter.Tests.RunningApp;

namespace Scooter.Tests
{
    public class InvoicesConsentsPackagesTests
    {
        private static Grid TabOf<T>(Page page) where T : View => All<Grid>(page).Single(g => g.Children.OfType<T>().Any());

        [Fact]
        public async Task InvoiceTabsSwitchTheViewShownAndBothViewsLoadOnAppearing()
        {
            using var app = new RunningApp();
            await app.SignInUser();
            await Ride(1);

            await app.Open(MenuPageType.Invoices);
            var page = await app.Shows<InvoicePage>();
            await Until(() => All<ViewCell>(page).Any(), "the invoice list loads");
            Assert.Equal((true, false), (TabOf<InvoicesDataView>(page).IsVisible, TabOf<InvoiceHistoryView>(page).IsVisible));

            Tap(All<StackLayout>(page).Single(s => s.Children.OfType<Label>().Any(l => l.Text == "Faktury") && s.GestureRecognizers.Any()));
            Assert.Equal((false, true), (TabOf<InvoicesDataView>(page).IsVisible, TabOf<InvoiceHistoryView>(page).IsVisible));
            Tap(All<StackLayout>(page).Single(s => s.Children.OfType<Label>().Any(l => l.Text == "Dane faktury") && s.GestureRecognizers.Any()));
            Assert.Equal((true, false), (TabOf<InvoicesDataView>(page).IsVisible, TabOf<InvoiceHistoryView>(page).IsVisible));
        }

        [Fact]
        public async Task InvoiceDataIsSavedAndANewPageShowsItBack()
        {
            using var app = new RunningApp();
            var user = await app.SignInUser();
            await Root.ScooterClient.SaveInvoiceData(new SaveInvoiceDataRequest { LogedUser = user, City = "Kraków" });
            await app.Open(MenuPageType.Invoices);
            var view = All<InvoicesDataView>(await app.Shows<InvoicePage>()).Single();
            await Until(() => Entry(view, "Miasto").Text == "Kraków", "the page shows what the service holds");
            string[] placeholders = { "NIP", "Nazwa firmy", "Miasto", "Ulica", "Nr domu", "Nr mieszkania" };
            string[] values = { "5261040828", "Lio Sp. z o.o.", "Warszawa", "Prosta", "20", "7" };
            for (int i = 0; i < values.Length; i++)
                Entry(view, placeholders[i]).Text = values[i];

            Button(view, "Zapisz").SendClicked();

            Assert.Equal("Dane do faktury zostały zapisane", await Alert());
            var again = new InvoicePage();
            await app.Shown.Navigation.PushAsync(again);
            await Until(() => Entry(again, "NIP").Text == values[0], "the saved data shows");
            Assert.Equal(values, placeholders.Select(p => Entry(again, p).Text));
        }

        [Fact]
        public async Task ChoosingAnInvoiceOpensTheServicesPdfFromTheCacheFolder()
        {
            using var app = new RunningApp();
            var user = await app.SignInUser();
            await Ride(1);
            await app.Open(MenuPageType.Invoices);
            var view = All<InvoiceHistoryView>(await app.Shows<InvoicePage>()).Single();
            await Until(() => All<ViewCell>(view).Any(), "the invoice list loads");
            var cell = All<ViewCell>(view).Single();
            var invoice = (await Root.ScooterClient.GetInvoiceHistory(user)).InvoiceList.Single();
            Assert.Equal(new[] { invoice.Name, invoice.DateStamp.ToString(CultureInfo.InvariantCulture), invoice.Value.ToString(CultureInfo.InvariantCulture) },
                All<Label>(cell).Select(l => l.Text));

            All<ListView>(view).Single().SelectedItem = cell.BindingContext;

            await Until(() => Launcher.Opened.Count == 1, "the host is asked to open the invoice");
            var file = ((OpenFileRequest)Launcher.Opened.Single()).File.FullPath;
            var pdf = await Root.ScooterClient.GetInvoiceFile(new GetInvoiceFileRequest { LogedUser = user, InvoiceId = ((InvoiceListItemModel)cell.BindingContext).Id });
            Assert.Equal(Path.Combine(FileSystem.CacheDirectory, pdf.Pdf), file);
            Assert.Equal(pdf.File, File.ReadAllBytes(file));
            Assert.Null(All<ListView>(view).Single().SelectedItem);
        }

        private static CheckBoxView[] Consents(Page page) => All<CheckBoxView>(page).ToArray();

        [Fact]
        public async Task ConsentsShowTheAcceptedOnesARequiredOneStaysAndAnOptionalOneIsWithdrawnAndShownNextVisit()
        {
            using var app = new RunningApp();
            var user = await app.SignInUser();
            await app.Open(MenuPageType.MyConsents);
            var page = await app.Shows<MyConsentsPage>();
            await Until(() => Consents(page).Length == 3, "the consents show");
            Assert.All(Consents(page), c => Assert.True(c.viewModel.IsChecked));

            Tap(All<Image>(Consents(page)[0]).Single());
            Tap(All<Image>(Consents(page)[2]).Single());
            Button(page, "Zapisz").SendClicked();
            Assert.True(Label(Consents(page)[0], "Pole wymagane").IsVisible);

            Tap(All<Image>(Consents(page)[0]).Single());
            Button(page, "Zapisz").SendClicked();
            Assert.Equal("Dane zostały zapisane", await Alert());
            Assert.Null(TopAlert);
            Assert.Equal(new[] { 1, 2 }, (await Root.ScooterClient.GetCurrentConsents(user)).AcceptedCheckBoxes);
            var shown = Consents(page);
            await app.Open(MenuPageType.Package);
            await app.Open(MenuPageType.MyConsents);
            await Until(() => Consents(page).Length == 3 && !Consents(page).Intersect(shown).Any(), "the page reads the consents again");
            Assert.Equal(new[] { true, true, false }, Consents(page).Select(c => c.viewModel.IsChecked));
        }

        [Fact]
        public async Task PackagesAreListedAndBuyingOneOpensThePaymentLinkButBuysNothingAndACardPurchaseFails()
        {
            using var app = new RunningApp();
            var user = await app.SignInUser();
            await app.Open(MenuPageType.Package);
            var page = await app.Shows<PackagePage>();
            await Until(() => All<ViewCell>(page).Count() == 3, "the packages are listed");
            await Until(() => !All<Frame>(page).First().IsVisible, "no current package shows");

            All<ListView>(page).Single().SelectedItem = All<ViewCell>(page).First().BindingContext;
            var select = await app.Shows<PackageSelectPage>();
            Assert.Equal("Pakiet 30 minut dziennie", select.Title);
            Button(select, "Kup online").SendClicked();
            await Until(() => Device.OpenedUris.Count == 1, "the payment link opens");
            Assert.Null((await Root.ScooterClient.GetCurrentSubscription(user)).Subscription);

            Button(select, "Kup kartą").SendClicked();
            Assert.Equal("Brak zapisanej karty płatniczej", await Alert());
        }
    }
}
