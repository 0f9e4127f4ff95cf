/*
 * Backs an invoice-data form whose six text fields are kept in a private InvoiceDataModel, with
 * placeholder and label texts alongside. OnAppearing loads the current user's saved values through
 * the shared MainRoot client and copies them into the properties so bound views refresh.
 * SaveCommand does the reverse: it packs the current property values and the current user into a
 * SaveInvoiceDataRequest, sends it, and passes the response with its success message to
 * CheckResponse. Both paths read MainRoot.MainRootInstance.CurrentUser at the moment they run, not
 * when the view model is built.
 */
using Scooter.Repo.WebShared.WebServices.LogedUserService;
using Scooter.SharedLib.Models.Tabs;
using Scooter.SharedLib.Root;
using Scooter.SharedLib.Resources;
using System.Windows.Input;
using Xamarin.Forms;

namespace Scooter.SharedLib.ViewModels.Tabs
{
    public class InvoiceDataViewModel : BaseViewModel
    {
        /// <summary>
        /// Assigned once in the constructor and never replaced, so every getter and setter can
        /// dereference it without a null check.
        /// </summary>
        private InvoiceDataModel _model; 

        public string NIP
        {
            get => _model.NIP;
            set
            {
                // Raises PropertyChanged only on a real change, so OnAppearing writing back an
                // identical value sends no notification; all six field properties follow this
                // pattern.
                if (_model.NIP != value)
                {
                    _model.NIP = value;
                    OnPropertyChanged(nameof(NIP));
                }
            }
        }
        /// <summary>
        /// A fixed literal, unlike the City, Street, HouseNumber and FlatNumber placeholders, which
        /// come from AppResourceShared and follow its culture.
        /// </summary>
        public string NIPPlaceHolder
        {
            get => "NIP";
        }

        public string CompanyName
        {
            get => _model.CompanyName;
            set
            {
                if (_model.CompanyName != value)
                {
                    _model.CompanyName = value;
                    OnPropertyChanged(nameof(CompanyName));
                }
            }
        }
        public string CompanyNamePlaceHolder
        {
            get => "Nazwa firmy";
        }

        public string City
        {
            get => _model.City;
            set
            {
                if (_model.City != value)
                {
                    _model.City = value;
                    OnPropertyChanged(nameof(City));
                }
            }
        }
        public string CityPlaceHolder
        {
            get => AppResourceShared.Common_City;
        }

        public string StreetName
        {
            get => _model.StreetName;
            set
            {
                if (_model.StreetName != value)
                {
                    _model.StreetName = value;
                    OnPropertyChanged(nameof(StreetName));
                }
            }
        }
        public string StreetNamePlaceHolder
        {
            get => AppResourceShared.Common_Street;
        }

        public string HouseNumber
        {
            get => _model.HouseNumber;
            set
            {
                if (_model.HouseNumber != value)
                {
                    _model.HouseNumber = value;
                    OnPropertyChanged(nameof(HouseNumber));
                }
            }
        }
        public string HouseNumberPlaceHolder
        {
            get => AppResourceShared.Common_HouseNumber;
        }

        public string FlatNumber
        {
            get => _model.FlatNumber;
            set
            {
                if (_model.FlatNumber != value)
                {
                    _model.FlatNumber = value;
                    OnPropertyChanged(nameof(FlatNumber));
                }
            }

        }
        public string FlatNumberPlaceHolder
        {
            get => AppResourceShared.Common_FlatNumber;
        }

        public string InvoiceDataLabelText
        {
            get => "Twoje dane do faktur";
        }

        public string SaveButtonText
        {
            get => AppResourceShared.Common_Save;
        }

        public ICommand SaveCommand { get; private set; }

        public InvoiceDataViewModel()
        {
            _model = new InvoiceDataModel();

            // The values go into the request when the command runs, so the request carries
            // whatever the user typed into the bound fields.
            SaveCommand = new Command(async () =>
            {
                var request = new SaveInvoiceDataRequest
                {
                    LogedUser = MainRoot.MainRootInstance.CurrentUser,
                    NIP = this.NIP,
                    CompanyName = this.CompanyName,
                    City = this.City,
                    StreetName = this.StreetName,
                    HouseNumber = this.HouseNumber,
                    FlatNumber = this.FlatNumber
                };

                // The null-conditional on the next line keeps a null response from throwing when
                // its success message is read; the response is then left to CheckResponse.
                var response = await MainRoot.MainRootInstance.ScooterClient.SaveInvoiceData(request);
                await MainRoot.MainRootInstance.CheckResponse(response, response?.SuccessMessage);
            });
        }

        /// <summary>
        /// async void means the caller cannot await the load; the fields fill in later, when the
        /// request completes.
        /// </summary>
        public async void OnAppearing()
        {
            var response = await MainRoot.MainRootInstance.ScooterClient.GetInvoiceData(MainRoot.MainRootInstance.CurrentUser);

            // A null response or a failed check returns early and leaves the previously shown
            // values in place.
            if (response == null || !await MainRoot.MainRootInstance.CheckResponse(response.ErrorInfo))
            {
                return;
            }

            // Each assignment goes through its setter, so only fields whose value differs raise a
            // notification, and a null from the server is stored as null.
            this.City = response.City;
            this.CompanyName = response.CompanyName;
            this.HouseNumber = response.HouseNumber;
            this.NIP = response.NIP;
            this.StreetName = response.StreetName;
            this.FlatNumber = response.FlatNumber;
        }

    }
}
