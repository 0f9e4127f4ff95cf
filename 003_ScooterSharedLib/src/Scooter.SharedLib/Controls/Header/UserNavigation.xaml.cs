/*
 * A header view that shows one nearby device at a time and lets the user step through them, open
 * the map on the current one, or reserve it. ReloadDevice fetches the device list near the current
 * position, resets the index to the first entry, binds it and shows the view, or hides the view
 * when nothing comes back. The three button handlers read the list, index and current entry that
 * ReloadDevice fills. NavigationMenu and DeviceDetail are not assigned in this class, but the map
 * and reservation handlers use them.
 */
using Rg.Plugins.Popup.Services;
using Scooter.Repo.WebShared.WebServices.Common;
using Scooter.Repo.WebShared.WebServices.DeviceService.GetNearDevice;
using Scooter.Repo.WebShared.WebServices.DeviceService.ReservationDevice;
using Scooter.SharedLib.Model.Popups;
using Scooter.SharedLib.Resources;
using Scooter.SharedLib.Root;
using Scooter.SharedLib.Views.Popups;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Scooter.SharedLib.Controls.Header
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UserNavigation : ContentView
    {

        public List<DeviceUsingDto> DevicesUsingDto {get;set;}
        public DeviceUsingDto CurrentDeviceUsingDto { get; set; }
        public DeviceDetail DeviceDetail { get; set; }
        public INavigation NavigationMenu { get; set; }
        /// <summary>
        /// Index of CurrentDeviceUsingDto within DevicesUsingDto; ReloadDevice sets it back to 0 on
        /// every call.
        /// </summary>
        public int pos = 0;
        public UserNavigation()
        {
            InitializeComponent();
            BindingContext = CurrentDeviceUsingDto;
            // Each button takes a delegate returning Task<int>, and every handler here returns 0.
            GoToMap.OnClickEvent = ButtonMapAction;
            Reservation.OnClickEvent = ButtonReservationAction;
            ButtonNext.OnClickEvent = ButtonNextAction;
        }
        private async Task<int> ButtonNextAction()
        {
            try
            {
                pos += 1;
                // The modulo wraps the index: with 3 devices, pos 2 becomes 3 and then 0, so the
                // first device is shown again. With an empty or unset list the exception is caught
                // and the current device stays.
                pos = pos % DevicesUsingDto.Count;
                CurrentDeviceUsingDto = DevicesUsingDto[pos];
                BindingContext = CurrentDeviceUsingDto;
            }
            catch (Exception)
            {

            }

            return 0;
        }
        private async Task<int> ButtonMapAction()
        {
            try
            {
                await NavigationMenu.PushAsync(new Views.Pages.MapPage(CurrentDeviceUsingDto.Id));
            }
            catch (Exception)
            {

            }
            return 0;
        }
        private async Task<int> ButtonReservationAction()
        {

            try
            {
                // Reserves the device currently shown, on behalf of the logged-in user.
                ReservationDeviceResponse response= await MainRoot.MainRootInstance.ScooterClient.ReservationDevice(new ReservationDeviceRequest() {DeviceId = CurrentDeviceUsingDto.Id,LogedUser= MainRoot.MainRootInstance.CurrentUser });
                if (response.ErrorInfo != null)
                {
                    await PopupNavigation.Instance.PushAsync(new AlertPopupPage(new PopupModel(response.ErrorInfo.ErrorMessage)));
                    return 0;
                }
                else
                {
                    // A success popup appears only when the response carries a reservation end
                    // time, shown in local time.
                    if (response.Device.ReservationTo.HasValue)
                    {
                       DateTimeOffset dateTime = response.Device.ReservationTo.Value.ToLocalTime();
                        await PopupNavigation.Instance.PushAsync(new AlertPopupPage(new PopupModel($"{AppResourceShared.Header_WellDoneYouHaveTimeTo}  {dateTime} {AppResourceShared.Header_ToStartTheVehicleRun}")));
                    }
                }
            }
            catch (Exception)
            {
                // Any exception, such as a failed request, ends up here with a retry message.
                await PopupNavigation.Instance.PushAsync(new AlertPopupPage(new PopupModel($"{AppResourceShared.Header_TryAgainInAMinute}")));
            }

            // Both views reload after a success or an exception, but the early return for
            // ErrorInfo skips this.
            DeviceDetail.ReloadDevice();
            ReloadDevice();
            return 0;
            

        }
        public  void OnAppearing()
        {
            ReloadDevice();

        }
        private async void ReloadDevice()
        {
            try
            {
                // When no location is returned, the last stored position is used instead.
                var location = await Geolocation.GetLocationAsync();

                if(location != null)
                {
                    MainRoot.MainRootInstance.CurrentPosition = location;
                }

                if(MainRoot.MainRootInstance.CurrentPosition != null)
                {
                    // The coordinates are cast from double to decimal to build the request.
                    var resp = await MainRoot.MainRootInstance.ScooterClient.GetNearDevice(new GetNearDeviceRequest() { LogedUser= MainRoot.MainRootInstance.CurrentUser,Lat = (decimal)MainRoot.MainRootInstance.CurrentPosition.Latitude,Lon = (decimal)MainRoot.MainRootInstance.CurrentPosition.Longitude });
                    pos = 0;
                    if(resp!= null && resp.DevicesUsingDto !=null && resp.DevicesUsingDto.Count > 0)
                    {
                        DevicesUsingDto = resp.DevicesUsingDto;
                        CurrentDeviceUsingDto = DevicesUsingDto[0];
                        BindingContext = CurrentDeviceUsingDto;
                        Device.BeginInvokeOnMainThread(() =>
                        {
                        });
                        IsVisible = true;
                        return;
                    }
                
                }
            }
            catch (Exception)
            {
            }
            // Reached when there is no position, the response has no devices, or an exception
            // occurred.
            IsVisible = false;
        }
        private void CloseImage_Tapped(object sender, EventArgs e)
        {
            // This hides the view only until the next reload that finds devices.
            IsVisible = false;
        }
    }
}
