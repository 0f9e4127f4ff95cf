/*
 * Drives the registration form: four bound fields write into a RegisterModel, and each field has
 * an error text and flag that only the two validation methods set, with change events raised by
 * hand. GetCheckboxList has to run first, because it fetches the terms checkboxes for the current
 * language, builds CheckBoxViews and renders them into a given StackLayout. RegisterCommand then
 * runs the FluentValidation validator and each checkbox's own check, and sends a
 * RegisterUserRequest with the ids of the ticked boxes. For a rejected reply, the error code is
 * mapped onto the email or phone field.
 */
using FluentValidation;
using Rg.Plugins.Popup.Services;
using Scooter.Repo.WebShared.WebServices.Common;
using Scooter.Repo.WebShared.WebServices.PublicService;
using Scooter.Repo.WebShared.WebServices.UserService;
using Scooter.SharedLib.Model.Popups;
using Scooter.SharedLib.Models.Tabs;
using Scooter.SharedLib.Resources;
using Scooter.SharedLib.Root;
using Scooter.SharedLib.Validators;
using Scooter.SharedLib.Views.Controls;
using Scooter.SharedLib.Views.Popups;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Scooter.SharedLib.ViewModels.Tabs
{
    public class RegisterViewModel : BaseViewModel
    {
        private RegisterModel _model;
        /// <summary>
        /// RegisterValidator checks _model; its property names must match the case labels in
        /// RegisterValidation for errors to reach the form.
        /// </summary>
        private readonly IValidator _validator;
        public string PhoneNumber
        {
            get
            {
                return _model.PhoneNumber;
            }
            set
            {
                if (_model.PhoneNumber != value)
                {
                    _model.PhoneNumber = value;
                    OnPropertyChanged("PhoneNumber");
                    OnPropertyChanged("PhoneNumberIsShowLabel");
                }
            }
        }
        /// <summary>
        /// The error properties are plain auto-properties with no change events; the validation
        /// methods raise them explicitly after setting them.
        /// </summary>
        public string PhoneNumberErrorText { get; set; }
        public bool PhoneNumberIsError { get; set; }
        public bool PhoneNumberIsShowLabel
        {
            get
            {
                return !string.IsNullOrWhiteSpace(PhoneNumber);
            }
        }

        public string Email
        {
            get
            {
                return _model.Email;
            }
            set
            {
                if (_model.Email != value)
                {
                    value = value.Trim();
                    _model.Email = value;
                    OnPropertyChanged("Email");
                    OnPropertyChanged("EmailIsShowLabel");
                }
            }
        }
        public bool EmailIsShowLabel
        {
            get
            {
                return !string.IsNullOrWhiteSpace(Email);
            }
        }
        public string EmailErrorText { get; set; }
        public bool EmailIsError { get; set; }

        public string Password
        {
            get
            {
                return _model.Password;
            }

            set
            {
                if (_model.Password != value)
                {
                    _model.Password = value;
                    OnPropertyChanged("Password");
                    OnPropertyChanged("PasswordIsShowLabel");
                }
            }
        }
        public bool PasswordIsShowLabel
        {
            get
            {
                return !string.IsNullOrWhiteSpace(Password);
            }
        }
        public string PasswordErrorText { get; set; }
        public bool PasswordIsError { get; set; }

        public string ConfirmPassword
        {
            get
            {
                return _model.ConfirmPassword;
            }
            set
            {
                if (_model.ConfirmPassword != value)
                {
                    _model.ConfirmPassword = value;
                    OnPropertyChanged("ConfirmPassword");
                    OnPropertyChanged("PasswordConfirmIsShowLabel");
                }
            }
        }
        public bool PasswordConfirmIsShowLabel
        {
            get
            {
                return !string.IsNullOrWhiteSpace(ConfirmPassword);
            }
        }
        public string ConfirmPasswordErrorText { get; set; }
        public bool ConfirmPasswordIsError { get; set; }

        public string RegisterTextButton => AppResourceShared.Common_RegisterTextButton;
        public string PhoneNumberText => AppResourceShared.MyAccount_PhoneNumber;
        public string EmailLabelText => AppResourceShared.Common_Email;
        public string PasswordLabelText => AppResourceShared.Login_PasswordPlaceholder;
        public string PasswordConfirmLabelText => AppResourceShared.Register_ConfirmPassword;
        public string PhoneNumberPlaceholder => AppResourceShared.Login_PhoneNumberPlaceholder;
        public string EmailPlaceholder => AppResourceShared.Common_Email;
        public string PasswordPlaceholder => AppResourceShared.Login_PasswordPlaceholder;
        public string ConfirmPasswordPlaceholder => AppResourceShared.Register_ConfirmPassword;

        public ICommand RegisterCommand { get; private set; }

        //Checkboxy z regulaminem
        public List<CheckBoxView> CheckBoxViews { get; set; }


        public RegisterViewModel()
        {
            _model = new RegisterModel();
            _validator = new RegisterValidator();
            Title = "Rejestracja";

            RegisterCommand = new Command(async () =>
            {
                try
                {
                    // Validation fails while CheckBoxViews is null, so the list is always present
                    // when the line below runs.
                    if (RegisterValidation())
                    {
                        //zwrocenie listy zaznaczonych checkboxów z regulaminem
                        List<int> RegulationList = CheckBoxViews.Where((c) => c.viewModel.IsChecked == true).Select((c) => c.viewModel.Id).ToList<int>();
                        RegisterUserRequest request = new RegisterUserRequest()
                        {
                            UserEmail = Email,
                            UserPhoneNumber = PhoneNumber,
                            Password = Password,
                            ConfirmPassword = ConfirmPassword,
                            DeviceStruct = MainRoot.MainRootInstance.DeviceStruct,
                            SecretHash = MainRoot.MainRootInstance.WebServiceHash,
                            RegulationList = RegulationList
                        };

                        var response = await MainRoot.MainRootInstance.ScooterClient.RegisterUser(request);

                        // On rejection the reply's error code is passed on so that a taken email
                        // or phone number can be marked on its field.
                        if (!await MainRoot.MainRootInstance.CheckResponse(response, response.SuccessMessage))
                        {
                            RegisterServerValidation(response?.ErrorCode);
                            return;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions from building or sending the request are shown as an alert with
                    // their message.
                    await PopupNavigation.Instance.PushAsync(new AlertPopupPage(new PopupModel(ex.Message)));
                }


            });
        }

        /// <summary>
        /// Returns true only when the model validates and the checkbox list exists with every box
        /// passing its own check; an empty list counts as passing.
        /// </summary>
        bool RegisterValidation()
        {
            //wyczyszczenie wszystkich błędów
            EmailErrorText = string.Empty;
            PhoneNumberErrorText = string.Empty;
            PasswordErrorText = string.Empty;
            ConfirmPasswordErrorText = string.Empty;

            EmailIsError = false;
            PhoneNumberIsError = false;
            PasswordIsError = false;
            ConfirmPasswordIsError = false;

            // Old errors, including ones set from the server reply, are cleared and announced
            // first, so corrected fields lose their messages.
            OnPropertyChanged("EmailErrorText");
            OnPropertyChanged("EmailIsError");
            OnPropertyChanged("PhoneNumberErrorText");
            OnPropertyChanged("PhoneNumberIsError");
            OnPropertyChanged("PasswordErrorText");
            OnPropertyChanged("PasswordIsError");
            OnPropertyChanged("ConfirmPasswordErrorText");
            OnPropertyChanged("ConfirmPasswordIsError");
            //sprawdzenie błędów
            var validationResult = _validator.Validate(_model);
            // Errors whose property name matches none of the four cases are ignored.
            foreach (var error in validationResult.Errors)
            {
                switch (error.PropertyName)
                {
                    case "Email":
                        // Only the first message for each property is shown; later errors for the
                        // same property are skipped by this flag check.
                        if (!EmailIsError)
                        {
                            EmailErrorText = error.ErrorMessage;
                            EmailIsError = true;
                            OnPropertyChanged("EmailErrorText");
                            OnPropertyChanged("EmailIsError");
                        }
                        break;
                    case "PhoneNumber":
                        if (!PhoneNumberIsError)
                        {
                            PhoneNumberErrorText = error.ErrorMessage;
                            PhoneNumberIsError = true;
                            OnPropertyChanged("PhoneNumberErrorText");
                            OnPropertyChanged("PhoneNumberIsError");
                        }
                        break;
                    case "Password":
                        if (!PasswordIsError)
                        {
                            PasswordErrorText = error.ErrorMessage;
                            PasswordIsError = true;
                            OnPropertyChanged("PasswordErrorText");
                            OnPropertyChanged("PasswordIsError");
                        }
                        break;
                    case "ConfirmPassword":
                        if (!ConfirmPasswordIsError)
                        {
                            ConfirmPasswordErrorText = error.ErrorMessage;
                            ConfirmPasswordIsError = true;
                            OnPropertyChanged("ConfirmPasswordErrorText");
                            OnPropertyChanged("ConfirmPasswordIsError");
                        }
                        break;
                }
            }

            //walidacja checkboxow
            bool chkBoxValid = false;
            if (CheckBoxViews != null)
            {
                chkBoxValid = true;
                foreach (var item in CheckBoxViews)
                {
                    // The loop does not stop at the first failure, so CheckBoxValidation runs on
                    // every box.
                    if (!item.viewModel.CheckBoxValidation())
                    {
                        chkBoxValid = false;
                    }
                }
            }


            return validationResult.IsValid && chkBoxValid;
        }

        /// <summary>
        /// Maps the two known server codes onto the email and phone fields; any other code, null
        /// included, leaves the form unchanged.
        /// </summary>
        void RegisterServerValidation(string ErrorCode)
        {
            //walidacja wlasnych bledow
            switch (ErrorCode)
            {
                case "EmailIsBusy":
                    EmailErrorText = AppResourceShared.Common_EmailIsInUse;
                    EmailIsError = true;
                    OnPropertyChanged("EmailErrorText");
                    OnPropertyChanged("EmailIsError");
                    break;
                case "PhoneIsBusy":
                    PhoneNumberErrorText = "Numer telefonu jest już używany";
                    PhoneNumberIsError = true;
                    OnPropertyChanged("PhoneNumberErrorText");
                    OnPropertyChanged("PhoneNumberIsError");
                    break;
            }

        }

        /// <summary>
        /// Because this is async void, callers cannot await it and the checkboxes arrive later.
        /// Until then CheckBoxViews is null and registration cannot pass validation.
        /// </summary>
        public async void GetCheckboxList(StackLayout CheckBoxList)
        {
            try
            {
                // LanguageKey is the name of AppResourceShared.Culture, the same culture the
                // language popup sets, so the texts follow the chosen language.
                GetRegistrationCheckBoxesResponse response = await MainRoot.MainRootInstance.ScooterClient.GetRegistrationCheckBoxes(new LogedUser()
                {
                    SecretHash = MainRoot.MainRootInstance.WebServiceHash,
                    LanguageKey = AppResourceShared.Culture.ToString()
                });

                // Each call builds a fresh list, and the layout is cleared before adding, so a
                // reload replaces the boxes instead of appending them.
                CheckBoxViews = new List<CheckBoxView>();
                foreach (var item in response.CheckBoxes)
                {
                    CheckBoxViews.Add(new CheckBoxView(item));
                }

                //Wyrenderowanie wszytskich checkboxow
                if (CheckBoxViews != null)
                {
                    CheckBoxList.Children.Clear();
                    foreach (var checkBox in CheckBoxViews)
                    {
                        CheckBoxList.Children.Add(checkBox);
                    }
                }
            }
            catch (Exception)
            {
                // Any failure, including a reply without checkboxes, is reported to the user as a
                // missing server response.
                await PopupNavigation.Instance.PushAsync(new AlertPopupPage(new PopupModel(AppResourceShared.Root_NoServerResponseCheckYourInternetConnection)));
            }
        }
    }
}
