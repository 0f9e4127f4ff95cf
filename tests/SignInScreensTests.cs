using Scooter.SharedLib.Models.ListViewItems;
using Scooter.SharedLib.Resources;
using Scooter.SharedLib.Utils;
using Scooter.SharedLib.ViewModels.Tabs;
using Scooter.SharedLib.Views.Controls;
using Scooter.SharedLib.Views.Pages;
using Scooter.SharedLib.Views.Popups;
using Scooter.SharedLib.Views.Tabs;
using Rg.Plugins.Popup.Services;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xunit;
using static Scooter.Tests.RunningApp;

namespace Scooter.Tests
{
    public class SignInScreensTests
    {
        // The login/register page pushed onto the page shown, as the company's user app opens it.
        private static async Task<LoginRegisterPage> OpenLoginRegister(RunningApp app)
        {
            var page = new LoginRegisterPage();
            await app.Shown.Navigation.PushAsync(page);
            return page;
        }

        private static async Task<RegisterView> OpenRegistration(RunningApp app)
        {
            var page = await OpenLoginRegister(app);
            Tap((View)Label(page, "Zarejestruj się").Parent);
            var view = All<RegisterView>(page).Single();
            await Until(() => All<CheckBoxView>(view).Count() == 3, "the consents are listed");
            return view;
        }

        private static void Fill(RegisterView view, string phone, string email, string password, string confirmation)
        {
            Entry(view, "Numer telefonu").Text = phone;
            Entry(view, "E-mail").Text = email;
            Entry(view, "Hasło").Text = password;
            Entry(view, "Potwierdź hasło").Text = confirmation;
        }

        private static void TickRequiredConsents(RegisterView view)
        {
            foreach (var box in All<CheckBoxView>(view).Where(b => b.viewModel.IsRequied))
                Tap(All<Image>(box).Single());
        }

        private static string[] ErrorsShown(Element root) =>
            All<Label>(root).Where(l => l.IsVisible && l.Style == (Style)Application.Current.Resources["ErrorLabelStyle"]).Select(l => l.Text).ToArray();

        // A new account made through the registration tab; the page then turns to its login tab.
        private static async Task<LoginView> RegisterAndTurnToLogin(RunningApp app, string phone, string email, string password)
        {
            var view = await OpenRegistration(app);
            Fill(view, phone, email, password, password);
            TickRequiredConsents(view);
            Button(view, "Zarejestruj się").SendClicked();
            Assert.Equal("Konto zostało założone, możesz się zalogować", await Alert());
            Tap((View)Label(app.Shown, "Zaloguj").Parent);
            return All<LoginView>(app.Shown).Single();
        }

        private static void LogIn(LoginView login, string emailOrPhone, string password)
        {
            Entry(login, "E-mail lub numer telefonu").Text = emailOrPhone;
            Entry(login, "Hasło").Text = password;
            Button(login, "Zaloguj").SendClicked();
        }

        [Fact]
        public async Task TabsShowRegistrationOrLoginAndTheirLabelsColour()
        {
            using var app = new RunningApp();
            var page = await OpenLoginRegister(app);
            var loginTab = Label(page, "Zaloguj");
            var registerTab = Label(page, "Zarejestruj się");
            var black = (Color)Application.Current.Resources["BlackColor"];
            var gray = (Color)Application.Current.Resources["GrayColor"];
            bool Shown<T>() where T : View => ((View)All<T>(page).Single().Parent).IsVisible;

            Assert.Same(page, app.Shown);
            Assert.Equal((true, false, black, gray), (Shown<LoginView>(), Shown<RegisterView>(), loginTab.TextColor, registerTab.TextColor));

            Tap((View)registerTab.Parent);
            Assert.Equal((false, true, gray, black), (Shown<LoginView>(), Shown<RegisterView>(), loginTab.TextColor, registerTab.TextColor));

            Tap((View)loginTab.Parent);
            Assert.Equal((true, false, black, gray), (Shown<LoginView>(), Shown<RegisterView>(), loginTab.TextColor, registerTab.TextColor));
        }

        [Fact]
        public async Task RegistrationListsTheConsentsAndMakesAnAccountThatLogsInByPhone()
        {
            using var app = new RunningApp();
            var menuRefreshed = 0;
            MessagingCenter.Subscribe<LoginViewModel>(this, "RefreshMenu", _ => menuRefreshed++);
            try
            {
                var login = await RegisterAndTurnToLogin(app, "600111222", "nowy@example.com", "Nowe12345");

                Assert.Equal(new[] { "Akceptuję regulamin usługi", "Zapoznałem się z polityką prywatności", "Chcę otrzymywać informacje o promocjach" },
                    All<CheckBoxView>(All<RegisterView>(app.Shown).Single()).Select(b => b.viewModel.Text));
                Assert.Empty(ErrorsShown(app.Shown));
                LogIn(login, "600111222", "Nowe12345");
                await app.Shows<MapPage>();

                Assert.Equal((Root.CurrentUser.UserId, Root.CurrentUser.UserToken), (PermissionHelper.GetUser().UserId, PermissionHelper.GetUser().UserToken));
                Assert.Equal(("nowy@example.com", "600111222"), (Root.MyAccount.Login, Root.MyAccount.PhoneNumber));
                Assert.Equal(1, menuRefreshed);
            }
            finally
            {
                MessagingCenter.Unsubscribe<LoginViewModel>(this, "RefreshMenu");
            }
        }

        [Fact]
        public async Task RegistrationRulesEmptyFieldsConsentsConfirmationAndTakenEmailOrPhone()
        {
            using var app = new RunningApp();
            app.Offline();
            await OpenLoginRegister(app);
            Assert.Equal("Brak odpowiedzi serwera. Sprawdź połączenie z internetem", await Alert());
            app.Online();
            await RegisterAndTurnToLogin(app, "600700800", "ola@example.com", "Ola12345");
            var view = await OpenRegistration(app);
            var button = Button(view, "Zarejestruj się");

            button.SendClicked();
            Assert.Equal(new[] { "Numer telefonu nie może być pusty", "E-mail nie może być pusty", "Hasło nie może być puste",
                "Potwierdzenie hasła nie może być puste", "Pole wymagane", "Pole wymagane" }, ErrorsShown(view));
            Assert.Null(TopAlert);

            // a tap on a consent's text ticks it too, and its error goes
            Tap(All<Label>(All<CheckBoxView>(view).First()).First());
            Fill(view, "600111222", "nowy@example.com", "Nowe12345", "Inne12345");
            button.SendClicked();
            Assert.Equal(new[] { "Hasła muszą być takie same", "Pole wymagane" }, ErrorsShown(view));

            TickRequiredConsents(view);
            Tap(All<Label>(All<CheckBoxView>(view).First()).First());
            Fill(view, "600111222", "ola@example.com", "Nowe12345", "Nowe12345");
            button.SendClicked();
            Assert.Equal("Adres e-mail jest już używany", await Alert());
            Assert.Equal(new[] { "Adres e-mail jest już używany" }, ErrorsShown(view));

            Fill(view, "600700800", "nowy@example.com", "Nowe12345", "Nowe12345");
            button.SendClicked();
            Assert.Equal("Numer telefonu jest już używany", await Alert());
            Assert.Equal(new[] { "Numer telefonu jest już używany" }, ErrorsShown(view));
        }

        [Fact]
        public async Task LoginRulesEmptyFieldsWrongPasswordRememberMeAndForgotPassword()
        {
            using var app = new RunningApp();
            var login = await RegisterAndTurnToLogin(app, "600700800", "ola@example.com", "Ola12345");

            Button(login, "Zaloguj").SendClicked();
            Assert.Equal(new[] { "Musisz podać e-mail lub numer telefonu", "Hasło nie może być puste" }, ErrorsShown(login));
            Assert.Null(TopAlert);

            LogIn(login, "ola@example.com", "zle-haslo");
            Assert.Equal("Nieprawidłowy login lub hasło", await Alert());
            Assert.Empty(ErrorsShown(login));
            Assert.False(Root.IsLoged);

            Tap(All<Image>(All<CheckBoxView>(login).Single()).Single());
            LogIn(login, "ola@example.com", "Ola12345");
            await app.Shows<MapPage>();
            var next = All<LoginView>(new LoginRegisterPage()).Single();
            Assert.Equal(("ola@example.com", "Ola12345", true),
                (Entry(next, "E-mail lub numer telefonu").Text, Entry(next, "Hasło").Text, All<CheckBoxView>(next).Single().viewModel.IsChecked));

            Tap(Label(login, "Nie pamiętasz hasła?"));
            await app.Shows<ForgotPasswordPage>();
        }

        [Fact]
        public async Task PasswordRecoveryEmptyMalformedUnknownAndKnownAddress()
        {
            using var app = new RunningApp();
            await RegisterAndTurnToLogin(app, "600700800", "ola@example.com", "Ola12345");
            await app.Open(MenuPageType.ForgotPassword);
            var page = await app.Shows<ForgotPasswordPage>();
            var entry = All<Entry>(page).Single();
            var send = Button(page, "Wyślij");

            send.SendClicked();
            Assert.Equal(new[] { "E-mail nie może być pusty" }, ErrorsShown(page));

            entry.Text = "ola-example.com";
            send.SendClicked();
            Assert.Equal(new[] { "Niepoprawny adres e-mail" }, ErrorsShown(page));

            entry.Text = "nikt@example.com";
            send.SendClicked();
            Assert.Equal("Nie ma konta z tym adresem e-mail", await Alert());
            Assert.Equal(new[] { "Nie ma konta z tym adresem e-mail" }, ErrorsShown(page));

            entry.Text = "ola@example.com";
            send.SendClicked();
            Assert.Equal("Wysłaliśmy instrukcję zmiany hasła na adres ola@example.com", await Alert());
            Assert.Empty(ErrorsShown(page));
        }

        [Fact]
        public async Task LanguageChangesToEnglishForPagesOpenedAfterAndTheNextStartThenBackToPolish()
        {
            using var app = new RunningApp();
            await app.Open(MenuPageType.ForgotPassword);
            var polishPage = await app.Shows<ForgotPasswordPage>();
            Assert.Equal("Wyślij", All<Button>(polishPage).Single().Text);

            async Task Choose(string language)
            {
                await app.Open(MenuPageType.ChangeLanguage);
                var popup = PopupNavigation.Instance.PopupStack.OfType<ChangeLanguagePopupPage>().Single();
                Button(popup, language).SendClicked();
                Assert.Empty(PopupNavigation.Instance.PopupStack);
            }

            await Choose("English");
            Assert.Equal(("en", "en"), (AppResourceShared.Culture.Name, PermissionHelper.GetUserCulture()));
            await app.Open(MenuPageType.ForgotPassword);
            var englishPage = await app.Shows<ForgotPasswordPage>();
            Assert.NotSame(polishPage, englishPage);
            Assert.Equal("Send", All<Button>(englishPage).Single().Text);
            Assert.Equal("Forgot your password?", All<Label>(englishPage).First().Text);

            app.Start();
            Assert.Equal("en", AppResourceShared.Culture.Name);
            Assert.Contains("Log in", All<Button>(app.Shown).Select(b => b.Text));

            await Choose("Polski");
            Assert.Equal(("pl", "pl"), (AppResourceShared.Culture.Name, PermissionHelper.GetUserCulture()));
            await app.Open(MenuPageType.ForgotPassword);
            Assert.Equal("Wyślij", All<Button>(await app.Shows<ForgotPasswordPage>()).Single().Text);
        }
    }
}
