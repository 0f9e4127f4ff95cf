/*
 * Drives the login screen. The constructor wires a supplied checkbox view as the remember-me flag,
 * fills the entries from stored credentials and creates the commands. LoginToAppCommand validates
 * the model, showing only the first error for each entry, then sends the email or phone and an MD5
 * of the password to the server. FinishLogin turns a successful response into MainRoot's
 * CurrentUser, saves or clears stored credentials according to RememberMe, loads the account and
 * navigates to the map. Exceptions are reported in alert popups rather than thrown to the caller.
 */
using System;
using System.Windows.Input;
using Scooter.Repo.WebShared.WebServices.Common;
using Scooter.Repo.WebShared.WebServices.UserService;
using Scooter.SharedLib.Model.Popups;
using Scooter.SharedLib.Models;
using Scooter.SharedLib.Models.ListViewItems;
using Scooter.SharedLib.Models.Tabs;
using Scooter.SharedLib.Resources;
using Scooter.SharedLib.Root;
using Scooter.SharedLib.Services.Interfaces;
using Scooter.SharedLib.Utils;
using Scooter.SharedLib.Validators;
using Scooter.SharedLib.Views.Controls;
using Scooter.SharedLib.Views.Popups;
using FluentValidation;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Scooter.SharedLib.Services;

namespace Scooter.SharedLib.ViewModels.Tabs
{
    public class LoginViewModel : BaseViewModel
    {
        private LoginModel _model;
        /// <summary>
        /// RememberMe reads and writes this view's viewModel.IsChecked directly, so the checkbox is
        /// the only store of that flag and must be assigned before RememberMe is used.
        /// </summary>
        private CheckBoxView _checkBoxView;
        private ILogin _login;

        private readonly IValidator _validator;
        /// <summary>
        /// Filled by GetStoredLogin during construction; null when nothing is stored.
        /// </summary>
        public PermissionLoginToStoreModel StoredLogin;

        public string EmailOrPhonePlaceholder
        {
            get => AppResourceShared.PaymentValidator_EmailOrPhoneNumber;
        }
        public string PasswordPlaceholder
        {
            get => AppResourceShared.Login_PasswordPlaceholder;
        }
        public string LoginTextButton
        {
            get => AppResourceShared.Login_LoginTextButton;
        }
        public string RememberTextLabel
        {
            get => AppResourceShared.Common_Remember;
        }
        public string RemindPasswordTextButton
        {
            get => AppResourceShared.Login_RemindPasswordTextButton;
        }

        #region LoginEntry

        public string EmailOrPhone
        {
            get
            {
                // Returns empty text in place of null, so the label check and the login request
                // never see null here.
                return _model.EmailOrPhone ?? string.Empty;
            }
            set
            {
                // The comparison uses the untrimmed input, so with "abc" stored, entering "abc "
                // counts as a change, is trimmed back to "abc" and still raises both
                // notifications.
                if (_model.EmailOrPhone != value)
                {
                    value = value.Trim();
                    _model.EmailOrPhone = value;
                    OnPropertyChanged(nameof(EmailOrPhone));
                    // The floating label's visibility depends on the text, so it is notified
                    // together with the value.
                    OnPropertyChanged(nameof(EmailOrPhoneIsShowLabel));
                }
            }
        }
        /// <summary>
        /// These error properties raise no notification themselves; LoginValidation calls
        /// OnPropertyChanged for them by hand.
        /// </summary>
        public string EmailOrPhoneErrorText { get; set; }
        public bool EmailOrPhoneIsError { get; set; }
        public bool EmailOrPhoneIsShowLabel
        {
            get
            {
                return !String.IsNullOrWhiteSpace(EmailOrPhone);
            }
        }
        #endregion

        #region PasswordEntry

        public string Password
        {
            get => _model.Password;
            set
            {
                if (_model.Password != value)
                {
                    // Trimmed like the email or phone, so leading and trailing spaces never reach
                    // the hash or the stored login.
                    value = value.Trim();
                    _model.Password = value;
                    OnPropertyChanged(nameof(Password));
                    OnPropertyChanged(nameof(PasswordIsShowLabel));
                }
            }
        }
        public bool PasswordIsShowLabel
        {
            get
            {
                return !String.IsNullOrWhiteSpace(Password);
            }
        }
        public string PasswordErrorText { get; set; }
        public bool PasswordIsError { get; set; }
        #endregion

        #region CheckBox
        public bool RememberMe
        {
            get => _checkBoxView.viewModel.IsChecked;
            set => _checkBoxView.viewModel.IsChecked = value;
        }
        #endregion

        public string LoginButtonText
        {
            get => AppResourceShared.Common_LogIn;
        }
        public string LoginLabelText
        {
            get => AppResourceShared.Login_ForgotPassword;
        }
        #region Commands

        public ICommand ForgotPasswordCommand { get; private set; }
        public ICommand LoginToAppCommand { get; private set; }
        #endregion


        public LoginViewModel(CheckBoxView rememberMe)
        {
            try
            {
                _model = new LoginModel();
                _login = DependencyService.Get<ILogin>();
                _validator = new LoginValidator();
                CheckBoxDto checkBoxDto = new CheckBoxDto()
                {
                    IsRequied = false,
                    Text = AppResourceShared.Common_Remember
                };

                _checkBoxView = rememberMe;
                _checkBoxView.Init(checkBoxDto);
                // Runs after _checkBoxView is assigned, because setting RememberMe from a stored
                // login dereferences it.
                GetStoredLogin();

                ForgotPasswordCommand = new Command(async () =>
                {
                    await MainRoot.MainRootInstance.MainPage.NavigateFromMenu(MenuPageType.ForgotPassword);
                });
                LoginToAppCommand = new Command(() => OnLoginByEmailOrPhone());
            }
            catch (Exception ex)
            {
                // Constructors cannot await, so the popup is pushed without waiting; steps after
                // the throwing one are not run.
                PopupNavigation.Instance.PushAsync(new AlertPopupPage(new PopupModel(AppResourceShared.Login_LoginPasswordClearMessage + " - " + ex.Message)));
            }
        }

        private async void OnLoginByEmailOrPhone()
        {
            // Stops before any network call when validation fails; the error texts are already set
            // by then.
            if (!LoginValidation())
                return;

            LoginResponse response = null;
            if (!string.IsNullOrWhiteSpace(EmailOrPhone))
            {
                try
                {
                    // The password goes through PermissionHelper.Strip and then the platform
                    // ILogin MD5, so the server receives the hash, not the typed text.
                    var md5 = _login.GetMd5(PermissionHelper.Strip(Password));
                    response = await MainRoot.MainRootInstance.ScooterClient.LoginByEmailOrPhone(EmailOrPhone, md5, MainRoot.MainRootInstance.DeviceStruct);
                }
                catch (Exception ex)
                {
                    // After an exception, response stays null and the FinishLogin call below
                    // leaves everything as it was.
                    await PopupNavigation.Instance.PushAsync(new AlertPopupPage(new PopupModel(ex.Message)));
                }
            }
            // Also reached with a null response when the entry is blank, in which case FinishLogin
            // does nothing.
            FinishLogin(response);
        }

        private async void FinishLogin(LoginResponse response)
        {
            if (response != null
                && await MainRoot.MainRootInstance.CheckResponse(response.ErrorInfo))
            {
                // The new user combines the server's id and token with the app-wide WebServiceHash
                // and the current resource culture name.
                MainRoot.MainRootInstance.CurrentUser = new LogedUser
                {
                    UserId = response.UserId,
                    SecretHash = MainRoot.MainRootInstance.WebServiceHash,
                    UserToken = response.UserLoginToken,
                    LanguageKey = AppResourceShared.Culture.ToString()
                };

                // Called only after CurrentUser has been replaced with the new user.
                PermissionHelper.SaveUser();

                // Checked keeps the trimmed email or phone and password for the next start;
                // unchecked removes any stored pair.
                if (RememberMe)
                {
                    SaveLogin();
                }
                else
                {
                    try
                    {
                        PermissionHelper.CleanSavedLogin();
                    }
                    catch (Exception ex)
                    {
                        await PopupNavigation.Instance.PushAsync(new AlertPopupPage(new PopupModel(AppResourceShared.Login_LoginPasswordClearMessage + " - " + ex.Message)));
                    }
                }

                // The menu refresh and the navigation to the map happen only when the account
                // loads; otherwise the login page stays, although CurrentUser is already set.
                if (await MainRoot.MainRootInstance.GetMyAccount())
                {
                    // Sent with this view model as sender, so only subscribers registered for
                    // LoginViewModel messages named "RefreshMenu" receive it.
                    MessagingCenter.Send(this, "RefreshMenu");
                    await MainRoot.MainRootInstance.MainPage.NavigateFromMenu(MenuPageType.Map);
                }
            }
        }

        /// <summary>
        /// Clears and notifies all four error properties first, so errors from a previous attempt
        /// disappear even when this attempt is valid.
        /// </summary>
        private bool LoginValidation()
        {
            EmailOrPhoneErrorText = string.Empty;
            PasswordErrorText = string.Empty;

            EmailOrPhoneIsError = false;
            PasswordIsError = false;

            OnPropertyChanged(nameof(EmailOrPhoneErrorText));
            OnPropertyChanged(nameof(PasswordErrorText));
            OnPropertyChanged(nameof(EmailOrPhoneIsError));
            OnPropertyChanged(nameof(PasswordIsError));

            // Validates _model, so the rules see the trimmed values the setters stored.
            var result = _validator.Validate(_model);

            foreach (var error in result.Errors)
            {
                switch (error.PropertyName)
                {
                    case nameof(EmailOrPhone):
                        // Only the first failing rule per field is shown: if two Password rules
                        // fail, the second message is skipped.
                        if (!EmailOrPhoneIsError)
                        {
                            EmailOrPhoneErrorText = error.ErrorMessage;
                            EmailOrPhoneIsError = true;
                            OnPropertyChanged(nameof(EmailOrPhoneErrorText));
                            OnPropertyChanged(nameof(EmailOrPhoneIsError));
                        }
                        break;
                    case nameof(Password):
                        if (!PasswordIsError)
                        {
                            PasswordErrorText = error.ErrorMessage;
                            PasswordIsError = true;
                            OnPropertyChanged(nameof(PasswordErrorText));
                            OnPropertyChanged(nameof(PasswordIsError));
                        }
                        break;
                }
            }
            // Errors on other property names are not shown by the switch but still make IsValid
            // false.
            return result.IsValid;
        }
        private void SaveLogin()
        {
            try
            {
                PermissionLoginToStoreModel permissionLoginToStoreModel = new PermissionLoginToStoreModel()
                {
                    EmailOrPhone = EmailOrPhone,
                    Password = Password
                };

                PermissionHelper.SaveLogin(permissionLoginToStoreModel);
            }
            catch (Exception ex)
            {
                // SaveLogin is synchronous, so the error popup is pushed without waiting.
                PopupNavigation.Instance.PushAsync(new AlertPopupPage(new PopupModel(AppResourceShared.Login_LoginPasswordSaveErrorMessage + " - " + ex.Message)));
            }
        }

        private void GetStoredLogin()
        {
            // PermissionHelper.GetLogin supplies the stored pair, or null when none is kept.
            StoredLogin = PermissionHelper.GetLogin();
            if (StoredLogin != null)
            {
                // Assigned through the setters, so the stored values are trimmed and the labels
                // are notified as if typed.
                EmailOrPhone = StoredLogin.EmailOrPhone;
                Password = StoredLogin.Password;

                // The box is ticked only when both stored values are non-blank; otherwise it keeps
                // the state the checkbox view already had.
                if (!string.IsNullOrWhiteSpace(Password) && !string.IsNullOrWhiteSpace(EmailOrPhone))
                {
                    RememberMe = true;
                }
            }
        }
    }
}
