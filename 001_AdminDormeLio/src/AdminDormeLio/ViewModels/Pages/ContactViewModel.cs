/*
 * Backs the contact page with localized label texts from the shared resource class and two
 * commands, one to start an email and one to place a phone call. Both commands branch on
 * Device.RuntimePlatform. The email command acts only on Android and ignores errors, while the
 * call command shows an alert popup when dialing fails.
 */
using LorraLia.Carsharing.Mobile.Portable.Interfaces;
using Rg.Plugins.Popup.Services;
using Scooter.SharedLib.Model.Popups;
using Scooter.SharedLib.Resources;
using Scooter.SharedLib.ViewModels;
using Scooter.SharedLib.Views.Popups;
using Xamarin.Essentials;
using Xamarin.Forms;

using System;
using System.Windows.Input;

namespace AdminDormeLio.ViewModels.Pages
{
    public class ContactViewModel : BaseViewModel
    {
        public string DoYouHaveQuestionsOrRemarksLabelText => AppResourceShared.Contact_DoYouHaveQuestionsOrRemarks;
        public string BellLabelText => AppResourceShared.Contact_Bell;
        public string WriteLabelText => AppResourceShared.Contact_Write;
        public string YourApplicationVersionLabelText => AppResourceShared.Contact_YourApplicationVersion;
        public string ApplicationNameALabelText => AppResourceShared.Contact_ApplicationNameA;
        public string AllRightsReservedLorraliaSpzooAndDormelioSpzooSoftwareProducerAndProcessingPersonalAataLabelText => AppResourceShared.Contact_AllRightsReservedLorraliaSpzooAndDormelioSpzooSoftwareProducerAndProcessingPersonalAata1;
        public string AllGraphicsRightsReservedDormelioPersonalDataAdministratorLabelText => AppResourceShared.Contact_AllGraphicsRightsReservedDormelioPersonalDataAdministrator;


        /// <summary>
        /// Both have private setters and are assigned once in the constructor.
        /// </summary>
        public ICommand EmailCommand { private set; get; }
        public ICommand CallCommand { private set; get; }

        public ContactViewModel()
        {
            EmailCommand = new Command(
                () =>
                {
                    try
                    {
                        // On any other platform this command does nothing. The launch is not
                        // awaited, so only errors thrown synchronously reach the empty catch.
                        if (Device.RuntimePlatform == Device.Android)
                        {
                            Launcher.OpenAsync(new Uri("mailto:contact@company.example"));
                        }
                    }
                    catch (Exception)
                    {
                    }
                });

            CallCommand = new Command(
                async () =>
                {
                    try
                    {
                        // Android hands a tel: URI to the system launcher, while iOS uses the
                        // IDialer implementation registered with DependencyService. Other
                        // platforms do nothing.
                        if (Device.RuntimePlatform == Device.Android)
                        {
                            await Launcher.OpenAsync(new Uri("tel:" + "123456789"));
                        }
                        else if (Device.RuntimePlatform == Device.iOS)
                        {
                            var dialer = DependencyService.Get<IDialer>();
                            dialer.Dial("123456789");
                        }
                    }
                    catch (Exception)
                    {

                        // Any exception from either branch ends here. The alert joins two shared
                        // strings with a period and a line break, and the push is not awaited.
                        PopupNavigation.Instance.PushAsync(new AlertPopupPage(new PopupModel(AppResourceShared.Pages_ThereWasAProblemWithAutomaticCallForwarding + "." + Environment.NewLine + " " + AppResourceShared.Pages_PleaseCall)), true);
                    }

                });
        }
    }
}
