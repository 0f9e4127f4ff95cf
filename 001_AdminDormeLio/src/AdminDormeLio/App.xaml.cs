/*
 * Starts the Xamarin.Forms app by building a shared MainRoot with an image provider and web
 * service settings, turning on experimental Xamarin.Essentials features, loading the XAML, and
 * then showing a MainPage for the given device number.
 */
using AdminDormeLio.Services;
using AdminDormeLio.Views.Pages;
using Scooter.SharedLib.Root;
using Scooter.SharedLib.Services.Interfaces;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

[assembly: XamlCompilation(XamlCompilationOptions.Compile)]
namespace AdminDormeLio
{
    [XamlFilePath("App.xaml")]
    public partial class App : Application
    {
        public static MainRoot MainRoot { get; set; }

        public IFacebookLoginService FacebookLoginService { get; private set; }

        /// <summary>
        /// The "as" cast gives null when the current main page is not a MainPage.
        /// </summary>
        public static MainPage GetMainPage() => Current.MainPage as MainPage;

        public string SelectDevice { get; set; }

        public App(IFacebookLoginService facebookLoginService, string openAppByDeviceNumber)
        {
            // A new MainRoot replaces the static one each time an App is built, and it must exist
            // before its properties are set.
            MainRoot = new MainRoot();
            MainRoot.IImagesResource = new ImagesResource();
            MainRoot.InitWebService("https://webservice.example/",
                        "YOUR_SERVICE_KEY");
            ExperimentalFeatures.Enable("EmailAttachments_Experimental", "ShareFileRequest_Experimental", "OpenFileRequest_Experimental");

            // Loads App.xaml before MainPage is created, so the page can use the application's
            // resources.
            InitializeComponent();

            MainPage = new MainPage(openAppByDeviceNumber);


            // This is set only after MainPage is built, so it is still unset while that page's
            // constructor runs.
            FacebookLoginService = facebookLoginService;
        }

        protected override void OnStart()
        {
        }

        protected override void OnSleep()
        {
        }

        protected override void OnResume()
        {
        }
    }
}
