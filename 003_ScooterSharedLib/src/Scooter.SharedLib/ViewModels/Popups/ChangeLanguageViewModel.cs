/*
 * Gives a language popup one command that takes a culture name and applies it to the shared
 * resources and, through the platform ILocalize service, to the device locale. It then stores the
 * name with PermissionHelper, closes the top popup and clears the main page's menu pages.
 */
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
                // An unknown or malformed culture name makes this constructor throw before any
                // setting is changed.
                CultureInfo culture = new CultureInfo(language);
                AppResourceShared.Culture = culture;

                DependencyService.Get<ILocalize>().SetLocale(culture);
                //zapisanie culture w storage
                PermissionHelper.SaveUserCulture(culture.Name);

                PopupNavigation.Instance.PopAsync();

                MainRoot.MainRootInstance.MainPage.ClearMenuPages();
            });
        }

    }
}
