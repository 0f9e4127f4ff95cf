using FluentValidation;
using FluentValidation.Results;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Services;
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
using Scooter.SharedLib.Views.Pages;
using Scooter.SharedLib.Views.Popups;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Scooter.SharedLib.ViewModels.Pages
{
    public class LoginByAdminViewModel : BaseViewModel
    {
        #region props
        private LoginModel _model;
        public string System { get; set; }
        private ObservableCollection<string> SystemList;
        public PermissionLoginToStoreModel StoredLogin;

        public string EmailPlaceholder => AppResourceShared.Common_Email;
        public string PasswordPlaceholder => AppResourceShared.Login_PasswordPlaceholder;
        public string LoginTextButton => AppResourceShared.Login_LoginTextButton;
        public string RememberTextLabel => AppResourceShared.Common_Remember;
        public string RemindPasswordTextButton => AppResourceShared.Login_RemindPasswordTextButton;

        public string Email
        {
            get { return _model.EmailOrPhone ?? string.Empty; }
            set
            {
                if (_model.EmailOrPhone != value)
                {
                    value = value.Trim();
                    _model.EmailOrPhone = value;
                    OnPropertyChanged("Email");
                    OnPropertyChanged(nameof(EmailIsShowLabel));
                }
            }
        }
        public string EmailErrorText { get; set; }
        public bool EmailIsError { get; set; }
        public bool EmailIsShowLabel => !string.IsNullOrWhiteSpace(Email);

        public string Password
        {
            get => _model.Password;
            set
            {
                if (_model.Password != value)
                {
                    value = value.Trim();
                    _model.Password = value;
                    OnPropertyChanged("Password");
                    OnPropertyChanged(nameof(PasswordIsShowLabel));
                }
            }
        }
        public bool PasswordIsShowLabel => !string.IsNullOrWhiteSpace(Password);
        public string PasswordErrorText { get; set; }
        public bool PasswordIsError { get; set; }

        public bool RememberMe
        {
            get => _checkBoxView.viewModel.IsChecked;
            set => _checkBoxView.viewModel.IsChecked = value;
        }
        private CheckBoxView _checkBoxView;

        public string LoginButtonText => AppResourceShared.Common_LogIn;

        public string LoginLabelText => AppResourceShared.Login_ForgotPassword;

        public ICommand ForgotPasswordCommand { get; private set; }

        private ILogin _login;
        private readonly IValidator _validator;

        public ICommand LoginToAppCommand { get; private set; }

        #endregion

        public LoginByAdminViewModel(CheckBoxView rememberMe, Picker systemPicker, INavigation navigation)
        {
            try
            {
                Navigation = navigation;

                SystemList = new ObservableCollection<string> { "DormeLio", "Brivilix", "ValtaZa" };
                systemPicker.ItemsSource = SystemList;

#if !DEBUG
                 TryGetAdmin();
#endif

                _model = new LoginModel();

                _login = DependencyService.Get<ILogin>();
                _validator = new LoginValidator();

                CheckBoxDto checkBoxDto = new CheckBoxDto
                {
                    IsRequied = false,
                    Text = AppResourceShared.Common_Remember
                };
                _checkBoxView = rememberMe;
                _checkBoxView.Init(checkBoxDto);

                GetStoredLogin();

                ForgotPasswordCommand = new Command(async () =>
                {
                    await MainRoot.MainRootInstance.MainPage.NavigateFromMenu(MenuPageType.ForgotPassword);
                });

                LoginToAppCommand = new Command(() => OnLoginByAdmin());
            }
            catch (Exception e)
            {
                PopupNavigation.Instance.PushAsync(new AlertPopupPage(new PopupModel(AppResourceShared.Login_LoginPasswordClearMessage + " - " + e.Message)));
            }
        }

        public async void TryGetAdmin()
        {
            AdminIdentityToStore AdminIdentity = PermissionHelper.GetAdmin();
            if (AdminIdentity != null)
            {
                System = AdminIdentity.System;
                InitWebService();

                LoginResponse response = new LoginResponse
                {
                    UserId = AdminIdentity.UserId,
                    UserLoginToken = AdminIdentity.UserToken
                };
                await GetUser(response);
                return;
            }
            else
            {
                //login by admin from login screen
                PermissionLoginToStoreModel savedLogin = PermissionHelper.GetLogin();
                if (savedLogin != null)
                {
                    ILogin login = DependencyService.Get<ILogin>();
                    string md5Password = login.GetMd5(PermissionHelper.Strip(savedLogin.Password));
                    if (!string.IsNullOrWhiteSpace(savedLogin.EmailOrPhone))
                    {
                        try
                        {
                            LoginResponse response = await MainRoot.MainRootInstance.ScooterClient.LoginByAdmin(savedLogin.EmailOrPhone, md5Password, MainRoot.MainRootInstance.DeviceStruct);
                            if (response != null && await MainRoot.MainRootInstance.CheckResponse(response.ErrorInfo))
                            {
                                await GetUser(response);
                                return;
                            }
                        }
                        catch (Exception ex)
                        {
                            await PopupNavigation.Instance.PushAsync(new AlertPopupPage(new PopupModel(ex.Message)));
                        }
                    }
                }
            }
        }

        private async Task GetUser(LoginResponse response)
        {
            MainRoot.MainRootInstance.CurrentUser = new LogedUser
            {
                UserId = response.UserId,
                UserToken = response.UserLoginToken,
                SecretHash = MainRoot.MainRootInstance.WebServiceHash,
                LanguageKey = AppResourceShared.Culture.ToString(),
            };
            MainRoot.MainRootInstance.MyAccount = new MyAccount();
            MessagingCenter.Send(this, "RefreshMenu");
            await Navigation.PushAsync(new AdminVehicleDetailsPage());
        }

        private bool InitWebService()
        {
            switch (System)
            {
                case "DormeLio":
                    MainRoot.MainRootInstance.InitWebService("https://webservice.dormelio.example/", "YOUR_SERVICE_SECRET_1");
                    break;
                case "Brivilix":
                    MainRoot.MainRootInstance.InitWebService("https://brivilixws.lorralia.example/", "YOUR_SERVICE_SECRET_2");
                    break;
                case "ValtaZa":
                    MainRoot.MainRootInstance.InitWebService("https://webservice.valtaza.example/", "YOUR_SERVICE_SECRET_3");
                    break;
                default:
                    return false;
            }
            return true;
        }

        private async void OnLoginByAdmin()
        {
            if (!LoginValidation())
                return;
            if (IsBusy == true)
                return;

            IsBusy = true;
            if (!InitWebService())
            {
                IsBusy = false;
                return;
            }

            LoginResponse response = null;

            if (!string.IsNullOrWhiteSpace(Email))
            {
                try
                {
                    string md5Password = _login.GetMd5(PermissionHelper.Strip(Password));
                    response = await MainRoot.MainRootInstance.ScooterClient.LoginByAdmin(Email, md5Password, MainRoot.MainRootInstance.DeviceStruct);
                }
                catch (Exception ex)
                {
                    IsBusy = false;
                    await PopupNavigation.Instance.PushAsync(new AlertPopupPage(new PopupModel(ex.Message)));
                }
            }

            FinishLogin(response);
        }

        private async void FinishLogin(LoginResponse response)
        {
            if (response != null && await MainRoot.MainRootInstance.CheckResponse(response.ErrorInfo))
            {
                MainRoot.MainRootInstance.CurrentUser = new LogedUser
                {
                    UserId = response.UserId,
                    SecretHash = MainRoot.MainRootInstance.WebServiceHash,
                    UserToken = response.UserLoginToken,
                    LanguageKey = AppResourceShared.Culture.ToString(),

                };
                PermissionHelper.SaveAdmin(System);

                if (RememberMe)
                {
                    SaveLogin();
                }
                else
                {
                    //jeśli zapamiętywanie zostało wyłączone, usuwamy zapisaną wartość.
                    try
                    {
                        PermissionHelper.CleanSavedLogin();
                    }
                    catch (Exception ex)
                    {
                        IsBusy = false;
                        await PopupNavigation.Instance.PushAsync(new AlertPopupPage(new PopupModel(AppResourceShared.Login_LoginPasswordClearMessage + " - " + ex.Message)));
                    }
                }
                MainRoot.MainRootInstance.MyAccount = new MyAccount();
                MessagingCenter.Send(this, "RefreshMenu");
                await MainRoot.MainRootInstance.MainPage.NavigateFromMenu(MenuPageType.AdminVehicleDetails);
            }
            IsBusy = false;
        }

        bool LoginValidation()
        {
            EmailErrorText = string.Empty;
            PasswordErrorText = string.Empty;
            EmailIsError = false;
            PasswordIsError = false;
            OnPropertyChanged("EmailErrorText");
            OnPropertyChanged("PasswordErrorText");
            OnPropertyChanged("EmailIsError");
            OnPropertyChanged("PasswordIsError");

            ValidationResult result = _validator.Validate(_model);

            foreach (ValidationFailure failure in result.Errors)
            {
                switch (failure.PropertyName)
                {
                    case "EmailOrPhone":
                        if (!EmailIsError)
                        {
                            EmailErrorText = failure.ErrorMessage;
                            EmailIsError = true;
                            OnPropertyChanged("EmailErrorText");
                            OnPropertyChanged("EmailIsError");
                        }
                        break;

                    case "Password":
                        if (!PasswordIsError)
                        {
                            PasswordErrorText = failure.ErrorMessage;
                            PasswordIsError = true;
                            OnPropertyChanged("PasswordErrorText");
                            OnPropertyChanged("PasswordIsError");
                        }
                        break;
                }
            }
            return result.IsValid;
        }

        private void SaveLogin()
        {
            try
            {
                PermissionLoginToStoreModel loginToStoreModel = new PermissionLoginToStoreModel
                {
                    EmailOrPhone = Email,
                    Password = Password
                };
                PermissionHelper.SaveLogin(loginToStoreModel);
            }
            catch (Exception e)
            {
                PopupNavigation.Instance.PushAsync(new AlertPopupPage(new PopupModel(AppResourceShared.Login_LoginPasswordSaveErrorMessage + " - " + e.Message)));
            }
        }

        private void GetStoredLogin()
        {
            StoredLogin = PermissionHelper.GetLogin();

            if (StoredLogin != null)
            {
                Email = StoredLogin.EmailOrPhone;
                Password = StoredLogin.Password;

                if (!string.IsNullOrWhiteSpace(Password) && !string.IsNullOrWhiteSpace(Email))
                {
                    RememberMe = true;
                }
            }
        }

    }
}
