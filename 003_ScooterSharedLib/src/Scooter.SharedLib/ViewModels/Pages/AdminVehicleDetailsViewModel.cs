using Scooter.Repo.WebShared.WebServices.Common;
using Scooter.SharedLib.Root;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace Scooter.SharedLib.ViewModels.Pages
{
    public class AdminVehicleDetailsViewModel : BaseViewModel
    {
        private string _deviceNumber;
        public string DeviceNumber
        {
            get => _deviceNumber;
            set => SetProperty(ref _deviceNumber, value?.Trim());
        }

        private DeviceDto _device;
        public DeviceDto Device
        {
            get => _device;
            private set
            {
                SetProperty(ref _device, value);
                OnPropertyChanged(nameof(DeviceIsShown));
            }
        }

        private Area _area;
        public Area Area
        {
            get => _area;
            private set => SetProperty(ref _area, value);
        }

        private UserHistoryDto _lastRide;
        public UserHistoryDto LastRide
        {
            get => _lastRide;
            private set
            {
                SetProperty(ref _lastRide, value);
                OnPropertyChanged(nameof(LastRideIsShown));
            }
        }

        public bool DeviceIsShown => Device != null;
        public bool LastRideIsShown => LastRide != null;

        public string DeviceNumberPlaceholder => "Numer pojazdu";
        public string ShowButtonText => "Pokaż pojazd";
        public string StopServiceButtonText => "Wyłącz z użytku";
        public string StartServiceButtonText => "Przywróć do użytku";
        public string StopUsingButtonText => "Zakończ jazdę";

        public ICommand ShowDeviceCommand { get; private set; }
        public ICommand StopServiceCommand { get; private set; }
        public ICommand StartServiceCommand { get; private set; }
        public ICommand StopUsingCommand { get; private set; }

        public AdminVehicleDetailsViewModel()
        {
            Title = "Szczegóły pojazdu";
            var client = MainRoot.MainRootInstance.ScooterClient;

            ShowDeviceCommand = new Command(async () => await LoadDevice(DeviceNumber));
            StopServiceCommand = new Command(async () =>
                await AfterChange((await client.AdminStopService(MainRoot.MainRootInstance.CurrentUser, Device?.DeviceNumber))?.ErrorInfo));
            StartServiceCommand = new Command(async () =>
                await AfterChange((await client.AdminStartService(MainRoot.MainRootInstance.CurrentUser, Device?.DeviceNumber))?.ErrorInfo));
            StopUsingCommand = new Command(async () =>
                await AfterChange((await client.AdminStopUsing(MainRoot.MainRootInstance.CurrentUser, Device?.DeviceNumber))?.ErrorInfo));
        }

        private async Task LoadDevice(string deviceNumber)
        {
            if (string.IsNullOrWhiteSpace(deviceNumber) || IsBusy)
                return;
            IsBusy = true;
            try
            {
                var response = await MainRoot.MainRootInstance.ScooterClient.AdminGetDeviceInfo(MainRoot.MainRootInstance.CurrentUser, deviceNumber);
                if (response != null && await MainRoot.MainRootInstance.CheckResponse(response.ErrorInfo))
                {
                    Device = response.Device;
                    Area = response.Area;
                    LastRide = response.UserHistoryDto;
                }
            }
            finally
            {
                IsBusy = false;
            }
        }

        private async Task AfterChange(ErrorInfo errorInfo)
        {
            if (Device != null && await MainRoot.MainRootInstance.CheckResponse(errorInfo))
                await LoadDevice(Device.DeviceNumber);
        }
    }
}
