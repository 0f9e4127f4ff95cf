/*
 * Runs the password-recovery form: it holds the typed e-mail address and exposes its error state
 * for binding. It also supplies localized labels and a command that sends the recovery request.
 * The command first checks the address locally with an EmailAdressValidator. Only if that passes
 * does it call RecoverPassword with a LogedUser built from the current culture and the shared
 * hash. When CheckResponse reports failure and the server returns an error code,
 * RegisterServerValidation maps that code onto the same EmailAdressErrorText/EmailAdressIsError
 * pair that local validation uses.
 */
using FluentValidation;
using Scooter.Repo.WebShared.WebServices.Common;
using Scooter.SharedLib.Resources;
using Scooter.SharedLib.Root;
using Scooter.SharedLib.Services.Interfaces;
using Scooter.SharedLib.Utils;
using Scooter.SharedLib.Validators;
using Scooter.SharedLib.Views.Pages;
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace Scooter.SharedLib.ViewModels.Pages
{
    public class ForgotPasswordViewModel : BaseViewModel
    {
        private readonly IValidator _validator;
        private string _emailAdress;       
        /// <summary>
        /// The address is trimmed before it is stored. The getter returns an empty string rather
        /// than null, so the validator and the server call always receive a string.
        /// </summary>
        public string EmailAdress
        {
            get => _emailAdress ?? string.Empty;
            set
            {
                if (_emailAdress != value)
                {
                    value = value.Trim();
                    _emailAdress = value;
                    OnPropertyChanged("EmailAdress");
                }
            }
        }             
        /// <summary>
        /// Both error properties are plain auto-properties with no change notification. Every
        /// method that writes them must raise OnPropertyChanged itself, or the view keeps showing
        /// the old error.
        /// </summary>
        public string EmailAdressErrorText { get; set; }
        public bool EmailAdressIsError { get; set; }

        public string SendButtonText => AppResourceShared.Common_Send;      
        public string DontRememberPassword => AppResourceShared.ForgotPassword_DoYouRememberThePassword;
        public string EnterLoginEmail => AppResourceShared.ForgotPassword_EnterLoginEmail;
        public string Send => AppResourceShared.ForgotPassword_Send;

        public ICommand RecoverPasswordCommand { get; private set; }       

        public ForgotPasswordViewModel()
        {
            _validator = new EmailAdressValidator();
            RecoverPasswordCommand = new Command(async () =>
           {
               // A failed local check stops here, so no request is sent for an address the
               // validator rejects.
               if (!EmailValidation()) return;
               LogedUser logedUser = new LogedUser()
               {
                   LanguageKey = AppResourceShared.Culture.ToString(),
                   SecretHash = MainRoot.MainRootInstance.WebServiceHash
               };
               var response = await MainRoot.MainRootInstance.ScooterClient.RecoverPassword(logedUser, EmailAdress);
               // With a null response, ErrorCode reads as null and the server-side mapping is
               // skipped, so the error state stays as EmailValidation left it.
               if (!await MainRoot.MainRootInstance.CheckResponse(response, response?.SuccessMessage) && !string.IsNullOrWhiteSpace(response?.ErrorCode))
               {
                   RegisterServerValidation(response?.ErrorCode);
               }
           });
        }
        /// <summary>
        /// Clears the previous error first, so a successful check removes an old message. The
        /// result comes from IsValid, so an error with a non-empty PropertyName still fails the
        /// check even though it sets no message.
        /// </summary>
        bool EmailValidation()
        {
            EmailAdressErrorText = string.Empty;
            EmailAdressIsError = false;
            OnPropertyChanged("EmailAdressErrorText");
            OnPropertyChanged("EmailAdressIsError");

            var results = _validator.Validate(EmailAdress);
            foreach (var f in results.Errors)
            {
                switch (f.PropertyName)
                {

                    // Only errors whose PropertyName is empty are shown. When several match, the
                    // last one's message is the one that stays.
                    case "":
                        EmailAdressErrorText = f.ErrorMessage;
                        EmailAdressIsError = true;
                        OnPropertyChanged("EmailAdressErrorText");
                        OnPropertyChanged("EmailAdressIsError");
                        break;
                }
            }
            return results.IsValid;
        }

        /// <summary>
        /// Only "EmailNotExist" is mapped. Any other code leaves the error fields cleared, as
        /// EmailValidation set them just before.
        /// </summary>
        void RegisterServerValidation(string ErrorCode)
        {
            switch (ErrorCode)
            {
                case "EmailNotExist":
                    EmailAdressErrorText = AppResourceShared.Common_EmailNotExist;
                    EmailAdressIsError = true;
                    OnPropertyChanged("EmailAdressErrorText");
                    OnPropertyChanged("EmailAdressIsError");
                    break;

                default:
                    break;
            }

        }           
    }
}
