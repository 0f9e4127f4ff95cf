/*
 * Drives the account payment screen. It holds a MyAccountPaymentModel and exposes its fields as
 * string and bool bindable properties that raise change notifications. Commands call the
 * ScooterClient on MainRoot.MainRootInstance. A top-up first asks for confirmation in a popup and
 * waits for a "PopupResponse" message before requesting a payment and opening the returned
 * address. Saving a card requires the acceptance box and PaymentValidator success, then clears the
 * form and marks verification as in progress. CheckCardStatus loads the stored card state and
 * decides whether the add-card form is shown. Exceptions from calls appear as alert popups with
 * their message.
 */
using Rg.Plugins.Popup.Services;
using Scooter.Repo.WebShared.WebServices.Common;
using Scooter.Repo.WebShared.WebServices.LogedUserService;
using Scooter.SharedLib.Models.Pages;
using Scooter.SharedLib.Model.Popups;
using Scooter.SharedLib.Root;
using Scooter.SharedLib.Validators;
using Scooter.SharedLib.Resources;
using Scooter.SharedLib.ViewModels.Popups;
using Scooter.SharedLib.Views.Popups;
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace Scooter.SharedLib.ViewModels.Pages
{
    public class MyAccountPaymentViewModel : BaseViewModel
    {
        #region - Model - 
        /// <summary>
        /// This is the single store behind the bound properties. PaymentValidation validates this
        /// object directly, so the parsed numbers here are checked, not the strings shown to the
        /// user.
        /// </summary>
        MyAccountPaymentModel _model;
        #endregion

        #region - Validator -
        /// <summary>
        /// Created once in the constructor and reused for every save attempt.
        /// </summary>
        PaymentValidator _validator;
        #endregion

        #region - Public properties - 

        // Account Value
        public string AccountValue
        {
            get
            {
                // The balance is shown with a currency suffix, for example 12.5 becomes "12.5"
                // followed by the PLN resource text. Decimal formatting follows the current
                // culture.
                return _model.AccountValue.ToString() + " " + AppResourceShared.Common_PLN;
            }
            set
            {
                decimal x;
                // On failure TryParse sets x to 0, so unparsable text stores a zero balance.
                decimal.TryParse(value, out x);
                if(_model.AccountValue != x)
                {
                    _model.AccountValue = x;
                    OnPropertyChanged("AccountValue");
                }
            }
        }
        public string AccountValueLabelText
        {
            get
            {
                return "STAN KONTA";
            }
        }

        // And Card Label text
        public string AndCardLabelText
        {
            get
            {
                return "   +   KARTA";
            }
        }


        // Payment Value
        public string PaymentValue
        {
            get
            {
                return _model.PaymentValue.ToString();
            }
            set
            {
                decimal x = 0.0m;
                // On failure the amount becomes 0, and AddCreditsCommand then rejects it.
                decimal.TryParse(value, out x);
                if (_model.PaymentValue != x)
                {
                    _model.PaymentValue = x;
                    OnPropertyChanged("PaymentValue");
                }
            }
        }

        // Code
        public string Code
        {
            get
            {
                return _model.Code;
            }
            set
            {
                if(_model.Code != value)
                {
                    _model.Code = value;
                    OnPropertyChanged("Code");
                }
            }
        }
        // Code Placeholder
        public string CodePlaceholder
        {
            get
            {
                return AppResourceShared.Common_Code ?? "";
            }
        }

        // Current card
        public string CurrentCard
        {
            get
            {
                return _model.CurrentCard;
            }
            set
            {
                if (_model.CurrentCard != value)
                {
                    _model.CurrentCard = value;
                    OnPropertyChanged("CurrentCard");
                    // CurrentCardIsVisible is derived from CurrentCard, so both are announced
                    // together.
                    OnPropertyChanged("CurrentCardIsVisible");
                }
            }
        }
        public bool CurrentCardIsVisible
        {
            get
            {
                // A whitespace-only card string counts as no card. That keeps the card line hidden
                // and blocks the use-card-instead-of-wallet toggle.
                if(string.IsNullOrWhiteSpace(CurrentCard))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        // Delete current card button text
        public string DeleteCurrentCardButtonText
        {
            get
            {
                return AppResourceShared.MyAccountPayment_DeleteTheCard;
            }
        }

        // Card Number
        public string CardNumber
        {
            get
            {
                return _model.CardNumber;
            }
            set
            {
                if (_model.CardNumber != value)
                {
                    _model.CardNumber = value;
                    OnPropertyChanged("CardNumber");
                }
            }
        }
        public string CardNumberLabelText
        {
            get
            {
                return AppResourceShared.MyAccountPayment_TheCardNumber;
            }
        }
        /// <summary>
        /// Set only by PaymentValidation, which raises the notifications for these auto-properties
        /// itself.
        /// </summary>
        public string CardNumberErrorText { get; set; }
        public bool CardNumberIsError { get; set; }

        // Card Expire Month & Year
        public  string CardExpireMonth
        {
            get
            {
                // 0 is how the setter records an empty or unparsable month, so it is shown as an
                // empty box. For example "" stores 0 and shows "", while "07" stores 7 and shows
                // "7".
                if(_model.CardExpireMonth.ToString().Equals("0"))
                {
                    return string.Empty;
                }
                else
                {
                    return _model.CardExpireMonth.ToString();
                }
                
            }
            set
            {
                Int32 vInt;
                // A failed parse stores 0, which the validator's NotEmpty rule then reports as
                // missing.
                Int32.TryParse(value, out vInt);
                if (_model.CardExpireMonth != vInt)
                {
                    _model.CardExpireMonth = vInt;
                    OnPropertyChanged("CardExpireMonth");
                }
            }
        }
        public string CardExpireYear
        {
            get
            {
                // The year uses the same convention: 0 means not entered and displays as empty.
                if (_model.CardExpireYear.ToString().Equals("0"))
                {
                    return string.Empty;
                }
                else
                {
                    return _model.CardExpireYear.ToString();
                }

            }
            set
            {
                Int32 vInt;
                // "2025" parses fine but later fails the validator's two-digit LessThan(100) rule.
                Int32.TryParse(value, out vInt);
                if (_model.CardExpireYear != vInt)
                {
                    _model.CardExpireYear = vInt;
                    OnPropertyChanged("CardExpireYear");
                }
            }
        }
        public string CardExpireMonthYearLabelText
        {
            get
            {
                return AppResourceShared.MyAccountPayment_ExpiryDate;
            }
        }
        public string CardExpireErrorText { get; set; }
        public bool CardExpireIsError { get; set; }

        // Card CVV Code
        public string CardCVVCode
        {
            get
            {
                return _model.CardCVVCode;
            }
            set
            {
                if (_model.CardCVVCode != value)
                {
                    _model.CardCVVCode = value;
                    OnPropertyChanged("CardCVVCode");
                }
            }
        }
        public string CardCVVCodeLabelText
        {
            get
            {
                return AppResourceShared.MyAccountPayment_CVVCode;
            }
        }
        public string CardCVVCodeErrorText { get; set; }
        public bool CardCVVCodeIsError { get; set; }

        // Card in verification
        public bool CardVerificationInProgressIsVisible { get; set; }

        // Card use is accepted
        public bool CardUseIsAccepted
        {
            get
            {
                return _model.CardUseIsAccepted;
            }
            set
            {
                if(_model.CardUseIsAccepted != value)
                {
                    _model.CardUseIsAccepted = value;
                    OnPropertyChanged("CardUseIsAccepted");
                    // The check box image depends on the flag, so it is re-announced with it.
                    OnPropertyChanged("CardUseIsAcceptedImageSourceCheckBox");
                }
            }
        }
        public string CardUseIsAcceptedImageSourceCheckBox
        {
            get
            {
                if(CardUseIsAccepted)
                {
                    return "CheckBoxTrue.png";
                }
                else
                {
                    return "CheckBoxFalse.png";
                }
            }
        }
        public string AcceptCardUseLabelText
        {
            get
            {
                return AppResourceShared.MyAccountPayment_IAcceptTheUseOfTheCard;
            }
        }

        // Use Card Instead Wallet
        public string UseCardInsteadWalletLabelText
        {
            get
            {
                return AppResourceShared.MyAccountPayment_UseCardInsteadOfWallet;
            }
        }
        public bool UseCardInsteadWallet
        {
            get
            {
                return _model.UseCardInsteadWallet;
            }
            set
            {
                if(_model.UseCardInsteadWallet != value)
                {
                    _model.UseCardInsteadWallet = value;
                    OnPropertyChanged("UseCardInsteadWallet");
                    // The image follows the flag, as with the card-use check box.
                    OnPropertyChanged("UseCardInsteadWalletImageSourceCheckBox");
                }
            }
        }
        public string UseCardInsteadWalletImageSourceCheckBox
        {
            get
            {
                if (UseCardInsteadWallet)
                {
                    return "CheckBoxTrue.png";
                }
                else
                {
                    return "CheckBoxFalse.png";
                }
            }
        }
        public string CardVerificationInProgressLabelText
        {
            get
            {
                return AppResourceShared.MyAccountPayment_CardVerificationInProgress;
            }
        }

        // Show Add Card Form
        public bool ShowAddCardForm { get; set; }
        #endregion

        #region - Buttons Text - 

        // Top left button
        public string AddCreditsButtonText
        {
            get
            {
                return AppResourceShared.MyAccountPayment_AirtimeCodes ?? "";
            }
        }

        // Bottom left button
        public string UseCodeButtonText
        {
            get
            {
                return AppResourceShared.MyAccountPayment_UseTheCodes ?? "";
            }
        }

        // Bottom right button
        public string SaveCardDataButtonText
        {
            get
            {
                return AppResourceShared.MyAccountPayment_SaveCardData ?? "";
            }
        }
        #endregion

        #region - Commands -

        public ICommand AddCreditsCommand { get; private set; }
        public ICommand UseCodeCommand { get; private set; }
        public ICommand SaveCardDataCommand { get; private set; }

        public ICommand DeleteCardCommand { get; private set; }

        public ICommand CheckAcceptUseCard { get; private set; }
        public ICommand CheckUseCardInsteadWallet { get; private set; }

        #endregion

        #region - Ctor -
        /// <summary>
        /// The balance is read from MainRoot's account once, here, so
        /// MainRoot.MainRootInstance.MyAccount must already be set. The top-up amount starts at 30.
        /// </summary>
        public MyAccountPaymentViewModel()
        {

            // Init Model
            _model = new MyAccountPaymentModel()
            {
                AccountValue = MainRoot.MainRootInstance.MyAccount.Ballance,
                PaymentValue = 30.0m
            };

            // Init Validator
            _validator = new PaymentValidator();

            // Checkbox commands
            CheckAcceptUseCard = new Command(() =>
            {
                CardUseIsAccepted = !CardUseIsAccepted;
            });
            CheckUseCardInsteadWallet = new Command(() =>
            {
                // Switching payment to the card is possible only while a card is on file.
                if(CurrentCardIsVisible)
                {
                    UseCardInsteadWallet = !UseCardInsteadWallet;
                }
            });

            AddCreditsCommand = new Command(async () => 
            {
                // Validations
                var paymentValue = _model.PaymentValue;
                // Zero covers unparsable input, because the PaymentValue setter stores 0 in that
                // case. Negative amounts are rejected too.
                if (paymentValue <= 0.0m)
                {
                    await PopupNavigation.Instance.PushAsync(new AlertPopupPage(new PopupModel(AppResourceShared.MyAccountPayment_PleaseEnterAValidValue ?? "")));
                    return;
                }
                // PushAsync only shows the OK/Cancel popup. The user's choice arrives later
                // through the MessagingCenter subscription below.
                await PopupNavigation.Instance.PushAsync(new AlertPopupPage(
                    new PopupModel(AppResourceShared.MyAccountPayment_YouAreAboutToBeDirected + " " + paymentValue.ToString() + " " + AppResourceShared.Common_PLN,
                    AppResourceShared.Common_Ok,
                    AppResourceShared.Common_Cancel)
                    ));
                // The subscription is keyed to this instance and listens for a bool from
                // PopupViewModel. paymentValue was captured before the prompt, so the amount sent
                // is the one shown in the message.
                MessagingCenter.Subscribe<PopupViewModel, bool>(this, "PopupResponse", async (sender, popupResponse) =>
                {
                    // The handler unsubscribes at once, so a single answer is handled for this
                    // prompt. A cancel (false) then simply ends here.
                    MessagingCenter.Unsubscribe<PopupViewModel, bool>(this, "PopupResponse");
                    if (popupResponse)
                    {
                        try
                        {
                            // Send request to the webservice
                            PaymentResponse response = await MainRoot.MainRootInstance.ScooterClient.Payment(MainRoot.MainRootInstance.CurrentUser, paymentValue);

                            // If CheckResponse reports false, the command stops without opening
                            // any page.
                            if (!await MainRoot.MainRootInstance.CheckResponse(response?.ErrorInfo))
                                return;

                            // Redirect to the payment site
                            if (!string.IsNullOrWhiteSpace(response?.RedirectUrl))
                            {
                                // Act
                                var uri = response.RedirectUrl;
                                // Opens the payment provider's page outside the app, and only when
                                // the server returned a non-blank address.
                                Device.OpenUri(new Uri(uri));
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any failure, including a malformed redirect address, is shown as the
                            // exception text.
                            await PopupNavigation.Instance.PushAsync(new AlertPopupPage(new PopupModel(ex.Message)));
                        }
                        finally
                        {
                            MessagingCenter.Unsubscribe<PopupViewModel, bool>(this, "PopupResponse");
                        }
                    }
                });
            });
            UseCodeCommand = new Command(async () => 
            {
                try
                {
                    // The code is sent exactly as typed in the Code field.
                    ErrorInfo response = await MainRoot.MainRootInstance.ScooterClient.UsePromotionCode(MainRoot.MainRootInstance.CurrentUser, Code);
                    // The success text is handed to CheckResponse for display, and its boolean
                    // result is not needed afterwards.
                    await MainRoot.MainRootInstance.CheckResponse(response, AppResourceShared.MyAccountPayment_TheCodeHasBeenUsedCorrectly ?? "");
                }
                catch (Exception ex)
                {
                    await PopupNavigation.Instance.PushAsync(new AlertPopupPage(new PopupModel(ex.Message)));
                }
            });
            SaveCardDataCommand = new Command(async () => 
            {
                // Sprawdzenie czy zostala przeczytana i zaakceptowana informacja na temat zasad stosowania karty
                if(!CardUseIsAccepted)
                {
                    // Acceptance is checked before field validation, so no field errors appear
                    // until the box is ticked.
                    await PopupNavigation.Instance.PushAsync(new AlertPopupPage(new PopupModel(AppResourceShared.MyAccountPayment_YouMustFirstAcceptTheUseOfTheCard ?? "")));
                    return;
                }
                try
                {
                    // Validations
                    if (PaymentValidation())
                    {
                        // The request carries the model's parsed numbers, so month and year go out
                        // as integers such as 7 and 25.
                        SaveCardRequest request = new SaveCardRequest()
                        {
                            LogedUser = MainRoot.MainRootInstance.CurrentUser,
                            CardNumber = _model.CardNumber,
                            CardExpireMonth = _model.CardExpireMonth,
                            CardExpireYear = _model.CardExpireYear,
                            CardCVVCode = _model.CardCVVCode
                        };

                        // Send request to the webservice
                        SaveCardResponse response = await MainRoot.MainRootInstance.ScooterClient.SaveCard(request);

                        // The form is reset only when CheckResponse accepts the server's answer.
                        // Otherwise the entered data stays for correction.
                        if (await MainRoot.MainRootInstance.CheckResponse(response?.ErrorInfo))
                        {
                            // The server's card string replaces the local one, and a newly saved
                            // card becomes the payment source by default.
                            CurrentCard = response.CardNumber;
                            UseCardInsteadWallet = true;

                            // Clearing goes through the setters: "" parses to 0 for month and
                            // year, which then display as empty.
                            CardNumber = string.Empty;
                            CardExpireMonth = string.Empty;
                            CardExpireYear = string.Empty;
                            CardCVVCode = string.Empty;

                            // These auto-properties need explicit notifications for the view to
                            // hide the form and show the verification notice.
                            CardVerificationInProgressIsVisible = true;
                            OnPropertyChanged("CardVerificationInProgressIsVisible");

                            ShowAddCardForm = false;
                            OnPropertyChanged("ShowAddCardForm");

                            // An optional link from the save response, such as a card verification
                            // page, opens externally.
                            if (!string.IsNullOrWhiteSpace(response.Link))
                            {
                                // Act
                                var uri = response.Link;
                                Device.OpenUri(new Uri(uri));
                            }
                        }
                   }


                }
                catch (Exception ex)
                {
                    await PopupNavigation.Instance.PushAsync(new AlertPopupPage(new PopupModel(ex.Message)));
                }
            });

            DeleteCardCommand = new Command(async () => 
            {
                try
                {
                    // Removes the current user's card on the server.
                    ErrorInfo response = await MainRoot.MainRootInstance.ScooterClient.RemoveCard(MainRoot.MainRootInstance.CurrentUser);
                    if(await MainRoot.MainRootInstance.CheckResponse(response))
                    {
                        // This undoes the saved-card state: no card and wallet payment. The
                        // add-card form returns and the verification notice is hidden.
                        CurrentCard = string.Empty;
                        UseCardInsteadWallet = false;
                        CardVerificationInProgressIsVisible = false;
                        OnPropertyChanged("CardVerificationInProgressIsVisible");
                        ShowAddCardForm = true;
                        OnPropertyChanged("ShowAddCardForm");
                    }
                }
                catch (Exception ex)
                {
                    await PopupNavigation.Instance.PushAsync(new AlertPopupPage(new PopupModel(ex.Message)));
                }
            });
        }
        #endregion

        #region - Validation -
        /// <summary>
        /// Returns whether the model passes PaymentValidator and shows each error under its field.
        /// </summary>
        private bool PaymentValidation()
        {
            // Every field's error is cleared first, so fixed fields lose stale messages from an
            // earlier attempt.
            CardNumberErrorText = string.Empty;
            CardExpireErrorText = string.Empty;
            CardCVVCodeErrorText = string.Empty;
            CardNumberIsError = false;
            CardExpireIsError = false;
            CardCVVCodeIsError = false;
            OnPropertyChanged("CardNumberErrorText");
            OnPropertyChanged("CardNumberIsError");
            OnPropertyChanged("CardExpireErrorText");
            OnPropertyChanged("CardExpireIsError");
            OnPropertyChanged("CardCVVCodeErrorText");
            OnPropertyChanged("CardCVVCodeIsError");
            // Validates the backing model, not the display strings.
            var results = _validator.Validate(_model);
            foreach (var item in results.Errors)
            {
                // Errors are routed by property name. Month and year share one error slot, and
                // errors come in rule order, so the last one wins. For example, month 13 with year
                // 2025 shows only the year message.
                switch(item.PropertyName)
                {
                    case "CardNumber":
                        {
                            CardNumberErrorText = item.ErrorMessage;
                            CardNumberIsError = true;
                            OnPropertyChanged("CardNumberErrorText");
                            OnPropertyChanged("CardNumberIsError");
                            break;
                        }
                    case "CardExpireMonth":
                    case "CardExpireYear":
                        {
                            CardExpireErrorText = item.ErrorMessage;
                            CardExpireIsError = true;
                            OnPropertyChanged("CardExpireErrorText");
                            OnPropertyChanged("CardExpireIsError");
                            break;
                        }
                    case "CardCVVCode":
                        {
                            CardCVVCodeErrorText = item.ErrorMessage;
                            CardCVVCodeIsError = true;
                            OnPropertyChanged("CardCVVCodeErrorText");
                            OnPropertyChanged("CardCVVCodeIsError");
                            break;
                        }
                }
            }
            // IsValid is true only when no rule failed, and SaveCardDataCommand sends the request
            // only then.
            return results.IsValid;
        }
        #endregion

        #region - Card Status Check -

        /// <summary>
        /// async void, so callers cannot await it. Its effects reach the view only through property
        /// notifications, and its exceptions are caught inside and shown as popups.
        /// </summary>
        public async void CheckCardStatus()
        {
            try
            {
                GetCardDataResponse response = await MainRoot.MainRootInstance.ScooterClient.GetCardData(MainRoot.MainRootInstance.CurrentUser);

                // response?.ErrorInfo lets a null response reach CheckResponse without throwing
                // here.
                if (await MainRoot.MainRootInstance.CheckResponse(response?.ErrorInfo))
                {
                    // The add-card form is offered only when the server reports no card number.
                    ShowAddCardForm = string.IsNullOrWhiteSpace(response.CardNumber);

                    // Through the setters this also updates the card line's visibility and the
                    // wallet check box image.
                    CurrentCard = response.CardNumber;
                    UseCardInsteadWallet = response.CardInUse;
                    CardVerificationInProgressIsVisible = response.CardInVerification;

                    OnPropertyChanged("CardVerificationInProgressIsVisible");
                }
                else
                {
                    // When the status can't be confirmed, the form is shown so a card can still be
                    // added.
                    ShowAddCardForm = true;
                }
                // Raised in both branches because ShowAddCardForm is a plain auto-property.
                OnPropertyChanged("ShowAddCardForm");
            }
            catch (Exception ex)
            {
                await PopupNavigation.Instance.PushAsync(new AlertPopupPage(new PopupModel(ex.Message)));
            }
        }
        #endregion
    }
}
