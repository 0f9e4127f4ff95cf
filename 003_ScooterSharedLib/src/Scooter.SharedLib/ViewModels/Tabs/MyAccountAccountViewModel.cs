/*
 * Backs the account tab with a MyAccountAccountModel snapshot filled from MainRoot's current
 * account; the bound properties read and write it and raise change events for every label, image
 * or flag derived from them. Three commands, each guarded by IsBusy, use MainRoot's ScooterClient
 * to request a phone number change, confirm it with a PIN, or save personal data, and pass the
 * reply to MainRoot.CheckResponse. After an accepted phone change or PIN, RefreshData reloads the
 * account and copies it back through the setters. After a save, only the access-flag properties
 * are re-announced, since they read MainRoot's account directly rather than the model.
 */
using FluentValidation;
using Scooter.SharedLib.Model.Popups;
using Scooter.SharedLib.Models.Tabs;
using Scooter.SharedLib.Resources;
using Scooter.SharedLib.Root;
using Scooter.SharedLib.Validators;
using Scooter.SharedLib.Views.Popups;
using System;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Scooter.SharedLib.ViewModels.Tabs
{
    public class MyAccountAccountViewModel : BaseViewModel
    {
        /// <summary>
        /// The personal-data properties pass this model's members by ref to SetProperty, so those
        /// members must stay fields.
        /// </summary>
        public MyAccountAccountModel Model;
        #region zmiana numeru telefonu
        public string PhoneNumber
        {
            get => Model.PhoneNumber;
            set
            {
                if (Model.PhoneNumber != value)
                {
                    Model.PhoneNumber = value;
                    OnPropertyChanged("PhoneNumber");
                    // PhoneLabelText is built from PhoneNumber, so it has to be re-read whenever
                    // the number changes.
                    OnPropertyChanged("PhoneLabelText");
                }
            }
        }
        public string PhoneNumberPlaceHolder => AppResourceShared.MyAccount_PhoneNumber;


        /// <summary>
        /// Holds the new number typed for a change request; it lives only here, not in Model, and
        /// is cleared once the server accepts the request.
        /// </summary>
        private string _changePhoneNumber;
        public string ChangePhoneNumber
        {
            get
            {
                return _changePhoneNumber;
            }
            set
            {
                if (_changePhoneNumber != value)
                {
                    _changePhoneNumber = value;
                    OnPropertyChanged("ChangePhoneNumber");
                }
            }
        }


        public string Pin
        {
            get => Model.Pin;
            set
            {
                if (Model.Pin != value)
                {
                    Model.Pin = value;
                    OnPropertyChanged("Pin");
                }
            }
        }
        public string PinPlaceHolder => AppResourceShared.Common_Code;

        public bool PhoneNumberIsVerificated
        {
            get => Model.PhoneNumberIsVerificated;
            set
            {
                if (Model.PhoneNumberIsVerificated != value)
                {
                    Model.PhoneNumberIsVerificated = value;
                    // The image and the negated flag both derive from this value, so all three
                    // names are raised together.
                    OnPropertyChanged("PhoneNumberIsVerificated");
                    OnPropertyChanged("PhoneNumberIsVerificatedImage");
                    OnPropertyChanged("PhoneNumberIsNotVerificated");
                }
            }
        }

        public bool PhoneNumberIsNotVerificated => !Model.PhoneNumberIsVerificated;

        public string ChangePhoneNumberButtonText => "ZMIEŃ NUMER";

        public string OtherPhoneNumberPlaceHolder => "Nowy numer telefonu";

        public string ConfirmPinButtonText => AppResourceShared.MyAccount_Confirm;
        #endregion



        //Dane osobowe
        public string FirstName { get => Model.FirstName; set { SetProperty(ref Model.FirstName, value); OnPropertyChanged("FirstNameIsShowLabel"); } }
        /// <summary>
        /// Each ...IsShowLabel flag follows the same rule: its setter raises the flag after
        /// SetProperty, and the flag is false for null, empty or whitespace-only text, so "  "
        /// hides the label while "A" shows it.
        /// </summary>
        public bool FirstNameIsShowLabel { get => string.IsNullOrWhiteSpace(FirstName) ? false : true; }
        public string LastName { get => Model.LastName; set { SetProperty(ref Model.LastName, value); OnPropertyChanged("LastNameIsShowLabel"); } }
        public bool LastNameIsShowLabel { get => string.IsNullOrWhiteSpace(LastName) ? false : true; }
        public string PostCode { get => Model.PostCode; set { SetProperty(ref Model.PostCode, value); OnPropertyChanged("PostCodeIsShowLabel"); } }
        public bool PostCodeIsShowLabel { get => string.IsNullOrWhiteSpace(PostCode) ? false : true; }
        public string City { get => Model.City; set { SetProperty(ref Model.City, value); OnPropertyChanged("CityIsShowLabel"); } }
        public bool CityIsShowLabel { get => string.IsNullOrWhiteSpace(City) ? false : true; }
        public string StreetName { get => Model.StreetName; set { SetProperty(ref Model.StreetName, value); OnPropertyChanged("StreetNameIsShowLabel"); } }
        public bool StreetNameIsShowLabel { get => string.IsNullOrWhiteSpace(StreetName) ? false : true; }
        public string HouseNumber { get => Model.HouseNumber; set { SetProperty(ref Model.HouseNumber, value); OnPropertyChanged("HouseNumberIsShowLabel"); } }
        public bool HouseNumberIsShowLabel { get => string.IsNullOrWhiteSpace(HouseNumber) ? false : true; }
        public string FlatNumber { get => Model.FlatNumber; set { SetProperty(ref Model.FlatNumber, value); OnPropertyChanged("FlatNumberIsShowLabel"); } }
        public bool FlatNumberIsShowLabel { get => string.IsNullOrWhiteSpace(FlatNumber) ? false : true; }
        public string Pesel { get => Model.Pesel; set { SetProperty(ref Model.Pesel, value); OnPropertyChanged("PeselIsShowLabel"); } }
        public bool PeselIsShowLabel { get => string.IsNullOrWhiteSpace(Pesel) ? false : true; }

        //Flagi dostępu
        private bool _canRentBikeAndKickScooter => MainRoot.MainRootInstance.MyAccount?.AccountData?.CanRentBikeAndKickScooter ?? false;
        private bool _canRentCarAndScooter => MainRoot.MainRootInstance.MyAccount?.AccountData?.CanRentCarAndScooter ?? false;

        /// <summary>
        /// Both access flags read MainRoot's current account on every get and fall back to false
        /// when the account or its data is missing, so the deny images show until data arrives.
        /// </summary>
        public ImageSource BikeAccessImage { get => _canRentBikeAndKickScooter ? "bike.png" : "bike_deny.png"; }
        public ImageSource KickScooterAccessImage { get => _canRentBikeAndKickScooter ? "kick_scooter.png" : "kick_scooter_deny.png"; }

        /// <summary>
        /// When bikes and kick scooters are not allowed, the reason comes from the account data and
        /// may be null; the car and scooter text is fixed in both cases.
        /// </summary>
        public string CantRentBikeAndKickScooterDesc => _canRentBikeAndKickScooter ? "Już możesz wypożyczać rowery i hulajnogi!" : MainRoot.MainRootInstance.MyAccount?.AccountData?.CantRentBikeAndKickScooterDesc;
        public string CantRentCarAndScooterDesc => _canRentCarAndScooter ? "Już możesz wypożyczać samochody i skutery!" : "Aby wypożyczać samochody i skutery przejdź do zakładki dokumenty i podeślij niezbędne dokumenty";

        public ImageSource ScooterAccessImage { get => _canRentCarAndScooter ? "scooter.png" : "scooter_deny.png"; }
        public ImageSource CarAccessImage { get => _canRentCarAndScooter ? "car.png" : "car_deny.png"; }

        /// <summary>
        /// Both confirmation flags read Model, so code that writes Model.AccountIsConfirmed
        /// directly must raise both names itself, as RefreshData does.
        /// </summary>
        public bool AccountIsNotConfirmed => !Model.AccountIsConfirmed;
        public bool AccountIsConfirmed => Model.AccountIsConfirmed;

        public string AccountIsConfirmedLabelText => AppResourceShared.MyAccount_YourAccountHasBeenVerified;

        /// <summary>
        /// Example: a resource value "Phone" and number "500" give "PHONE: 500"; ToUpper follows
        /// the current culture.
        /// </summary>
        public string PhoneLabelText => AppResourceShared.MyAccount_Telephone.ToUpper() + ": " + PhoneNumber;

        public string PersonalDataLabelText => AppResourceShared.MyAccount_PersonalData;

        public string DocumentsLabelText => AppResourceShared.MyAccount_Documents;

        public string SaveButtonText => AppResourceShared.Common_Save.ToUpper();

        public ICommand ChangePhoneNumberCommand { get; private set; }
        public ICommand ConfirmCodeCommand { get; private set; }
        public ICommand SaveCommand { get; private set; }

        public ImageSource PhoneNumberIsVerificatedImage
        {
            get
            {
                if (PhoneNumberIsVerificated)
                    return "TrueFlag.png";
                else
                    return "FalseFlag.png";
            }
        }

        /// <summary>
        /// Requires MainRoot.MyAccount to be set, because the phone verification flag is read
        /// without a null check. The other fields tolerate missing AccountData and become null, or
        /// false for the confirmation flag.
        /// </summary>
        public MyAccountAccountViewModel()
        {
            //wedle statusu
            Model = new MyAccountAccountModel()
            {
                PhoneNumberIsVerificated = MainRoot.MainRootInstance.MyAccount.PhoneNumberIsConfirmed,
                FirstName = MainRoot.MainRootInstance.MyAccount?.AccountData?.FirstName,
                LastName = MainRoot.MainRootInstance.MyAccount?.AccountData?.LastName,
                PostCode = MainRoot.MainRootInstance.MyAccount?.AccountData?.PostCode,
                City = MainRoot.MainRootInstance.MyAccount?.AccountData?.City,
                StreetName = MainRoot.MainRootInstance.MyAccount?.AccountData?.StreetName,
                HouseNumber = MainRoot.MainRootInstance.MyAccount?.AccountData?.HouseNumber,
                FlatNumber = MainRoot.MainRootInstance.MyAccount?.AccountData?.FlatNumber,
                Pesel = MainRoot.MainRootInstance.MyAccount?.AccountData?.Pesel,
                AccountIsConfirmed = MainRoot.MainRootInstance.MyAccount?.AccountData?.AccountIsConfirmed ?? false
            };

            // The number goes through its setter after Model exists, so a missing or whitespace
            // number becomes an empty string and PhoneLabelText is announced.
            if (string.IsNullOrWhiteSpace(MainRoot.MainRootInstance.MyAccount?.PhoneNumber))
                PhoneNumber = string.Empty;
            else
                PhoneNumber = MainRoot.MainRootInstance.MyAccount.PhoneNumber;

            ChangePhoneNumberCommand = new Command(async () =>
           {
               //logika wysylajaca zmiane numeru telefonu
               if (IsBusy)
                   return;
               // IsBusy blocks a second tap while a request is in flight; every path below reaches
               // the reset at the end.
               IsBusy = true;
               if (!string.IsNullOrWhiteSpace(ChangePhoneNumber))
               {
                   try
                   {
                       var response = await MainRoot.MainRootInstance.ScooterClient.ChangePhoneNumber(MainRoot.MainRootInstance.CurrentUser,
                                              ChangePhoneNumber);

                       // CheckResponse decides success and receives the server's success message.
                       // Only on success are the input cleared and the account reloaded.
                       if (await MainRoot.MainRootInstance.CheckResponse(response, response?.SuccessMessage))
                       {
                           ChangePhoneNumber = string.Empty;
                           // RefreshData is async void and is not awaited, so IsBusy drops to
                           // false before the reload finishes.
                           RefreshData();
                       }
                   }
                   catch (Exception ex)
                   {
                       // Any exception from the call or the check is shown as an alert with its
                       // message instead of leaving the command.
                       await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new AlertPopupPage(new PopupModel(ex.Message)));
                   }
               }
               else
                   await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new AlertPopupPage(new PopupModel(AppResourceShared.MyAccount_YouMustEnterAPhoneNumber)));

               IsBusy = false;
           });

            ConfirmCodeCommand = new Command(async () =>
            {
                if (IsBusy)
                    return;
                IsBusy = true;
                if (!string.IsNullOrWhiteSpace(Pin))
                {
                    try
                    {
                        var response = await MainRoot.MainRootInstance.ScooterClient.ChangePhoneNumberPin(MainRoot.MainRootInstance.CurrentUser,
                                              Pin);

                        // No success message is passed here, unlike the phone change and save
                        // commands.
                        if (await MainRoot.MainRootInstance.CheckResponse(response, null))
                        {
                            Pin = string.Empty;
                            RefreshData();
                        }
                    }
                    catch (Exception ex)
                    {
                        await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new AlertPopupPage(new PopupModel(ex.Message)));
                    }
                }
                else
                    await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new AlertPopupPage(new PopupModel(AppResourceShared.MyAccount_YouMustEnterTheCode ?? "")));
                IsBusy = false;
            });

            SaveCommand = new Command(async () =>
            {
                //logika potwierdzajaca konto i jego dane
                if (IsBusy)
                    return;
                IsBusy = true;
                // The saved data comes from the bound properties, that is from Model and the
                // current PhoneNumber, not from ChangePhoneNumber.
                var accountDataToSave = new Repo.WebShared.WebServices.Common.MyAccountData()
                {
                    FirstName = FirstName,
                    LastName = LastName,
                    PostCode = PostCode,
                    City = City,
                    StreetName = StreetName,
                    HouseNumber = HouseNumber,
                    FlatNumber = FlatNumber,
                    Pesel = Pesel,
                    PhoneNumber = PhoneNumber
                };
                try
                {
                    var response = await MainRoot.MainRootInstance.ScooterClient.SaveMyAccount(MainRoot.MainRootInstance.CurrentUser,
                        accountDataToSave);

                    if (!await MainRoot.MainRootInstance.CheckResponse(response, response?.SuccessMessage))
                    {
                        // This early return skips the reset at the end, so IsBusy has to be
                        // cleared here.
                        IsBusy = false;
                        return;
                    }

                    // GetMyAccount reloads MainRoot's account. When it returns true, the access
                    // images and texts are re-announced so bindings read the new flags; Model
                    // itself is not updated on this path.
                    if (await MainRoot.MainRootInstance.GetMyAccount())
                    {

                        OnPropertyChanged("_canRentBikeAndKickScooter");
                        OnPropertyChanged("_canRentCarAndScooter");
                        OnPropertyChanged("BikeAccessImage");
                        OnPropertyChanged("KickScooterAccessImage");
                        OnPropertyChanged("CantRentBikeAndKickScooterDesc");
                        OnPropertyChanged("CantRentCarAndScooterDesc");
                        OnPropertyChanged("ScooterAccessImage");
                        OnPropertyChanged("CarAccessImage");
                    }
                }
                catch (Exception ex)
                {
                    await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new AlertPopupPage(new PopupModel(ex.Message)));
                }
                IsBusy = false;

            });
        }


        /// <summary>
        /// Reloads the account after a phone change or PIN confirmation. If GetMyAccount throws,
        /// the method returns and every property keeps its old value. Otherwise each value is
        /// copied through its setter, so only changed fields raise events.
        /// </summary>
        private async void RefreshData()
        {
            //odiweżenie danych całej zakładki
            try
            {
                await MainRoot.MainRootInstance.GetMyAccount();
            }
            catch (Exception)
            {
                return;
            }
            // Unlike the reads below, this one has no null check and needs MyAccount to be set
            // after the reload.
            PhoneNumberIsVerificated = MainRoot.MainRootInstance.MyAccount.PhoneNumberIsConfirmed;
            FirstName = MainRoot.MainRootInstance.MyAccount?.AccountData?.FirstName;
            LastName = MainRoot.MainRootInstance.MyAccount?.AccountData?.LastName;
            PostCode = MainRoot.MainRootInstance.MyAccount?.AccountData?.PostCode;
            City = MainRoot.MainRootInstance.MyAccount?.AccountData?.City;
            StreetName = MainRoot.MainRootInstance.MyAccount?.AccountData?.StreetName;
            HouseNumber = MainRoot.MainRootInstance.MyAccount?.AccountData?.HouseNumber;
            FlatNumber = MainRoot.MainRootInstance.MyAccount?.AccountData?.FlatNumber;
            Pesel = MainRoot.MainRootInstance.MyAccount?.AccountData?.Pesel;
            // AccountIsConfirmed has no setter, so Model is written directly and both derived
            // names are raised by hand.
            Model.AccountIsConfirmed = MainRoot.MainRootInstance.MyAccount?.AccountData?.AccountIsConfirmed ?? false;
            OnPropertyChanged("AccountIsConfirmed");
            OnPropertyChanged("AccountIsNotConfirmed");
            if (string.IsNullOrWhiteSpace(MainRoot.MainRootInstance.MyAccount?.PhoneNumber))
                PhoneNumber = string.Empty;
            else
                PhoneNumber = MainRoot.MainRootInstance.MyAccount.PhoneNumber;
        }

    }
}
