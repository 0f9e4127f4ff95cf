using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Scooter.SharedLib.Resources;
using Scooter.SharedLib.Root;
using Scooter.SharedLib.Services.Interfaces;
using Scooter.SharedLib.Utils;
using System.Globalization;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Scooter.SharedLib.ViewModels.Popups
{
    class ChangeLanguageViewModel
    {

        public ICommand SelectLanguage { get; protected set; }


        public ChangeLanguageViewModel()
        {
            //zmiana jezyka
            SelectLanguage = new Command<string>(language =>
            {
                CultureInfo GetCulture = new CultureInfo(language);
                AppResourceShared.Culture = GetCulture;

                ILocalize GetLocalize = DependencyService.Get<ILocalize>();
                GetLocalize.SetLocale(GetCulture);
                //zapisanie culture w storage
                PermissionHelper.SaveUserCulture(GetCulture.Name);

                PopupNavigation.Instance.PopAsync();

                MainRoot.MainRootInstance.MainPage.ClearMenuPages();
            });
        }

    }
}
