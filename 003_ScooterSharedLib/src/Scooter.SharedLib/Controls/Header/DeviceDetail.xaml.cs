/*
 * Shows the user's current vehicle in the header and drives its reservation, ride and parking
 * actions. ReloadDevice fetches the device through MainRoot and stores it in getMyDeviceResponse,
 * the state every button handler and the timer read. SetValues then picks which buttons and labels
 * show for the usage mode. Each handler sends one request through ScooterClient and shows a popup
 * with the server error or the outcome. Most handlers then call ReloadDevice and
 * CallOnStatusChange so the header and any listener see the new state. A one-second timer shows
 * the time left on a reservation or the time since the ride started.
 */
using Rg.Plugins.Popup.Services;

using Scooter.Repo.WebShared.WebServices.DeviceService;
using Scooter.Repo.WebShared.WebServices.DeviceService.LockDevice;
using Scooter.Repo.WebShared.WebServices.DeviceService.ParkingDevice;
using Scooter.Repo.WebShared.WebServices.DeviceService.ReservationDevice;
using Scooter.Repo.WebShared.WebServices.DeviceService.RunAfterParkingDevice;
using Scooter.Repo.WebShared.WebServices.DeviceService.UnlockDevice;
using Scooter.SharedLib.Model.Popups;
using Scooter.SharedLib.Resources;
using Scooter.SharedLib.Root;
using Scooter.SharedLib.ViewModels.Popups;

using System;
using System.Threading.Tasks;
using System.Timers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Scooter.SharedLib.Controls.Header
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DeviceDetail : ContentView
    {
        /// <summary>
        /// System.Timers.Timer raises Elapsed on a worker thread, so Timer_Elapsed writes labels
        /// only inside BeginInvokeOnMainThread.
        /// </summary>
        private Timer timer;

        /// <summary>
        /// The last result of ReloadDevice. Handlers read DeviceUsingDto from it for the device id
        /// and mode, so they rely on a reload having set it.
        /// </summary>
        private GetMyDeviceResponse getMyDeviceResponse;

        public delegate Task<int> OnStatusChange();

        /// <summary>
        /// Raised after most actions so a host page can refresh. Its Task&lt;int&gt; result is not
        /// awaited by CallOnStatusChange.
        /// </summary>
        public OnStatusChange OnStatusChangeEvent;

        public DeviceDetail()
        {
            this.InitializeComponent();
            // Created stopped with a 1000 ms interval. Only ReloadDevice starts it, once a device
            // with usage data is loaded.
            this.timer = new Timer();
            this.timer.Interval = 1000;
            this.timer.Elapsed += this.Timer_Elapsed;


            // The custom buttons take an async Task<int> callback in place of a Clicked event.
            // Their return values are not read in this class.
            this.ButtonReservation.OnClickEvent = this.ButtonReservationAction;
            this.ButtonCancelReservation.OnClickEvent = this.ButtonCancelReservationAction;
            this.ButtonLock.OnClickEvent = this.ButtonLockAction;
            this.ButtonUnlock.OnClickEvent = this.ButtonUnlockAction;
            this.ButtonParking.OnClickEvent = this.ButtonParkingAction;
        }

        public void CallOnStatusChange()
        {
            // Does nothing when no listener is attached. The call is not awaited, so the caller
            // goes on before the listener finishes.
            if(this.OnStatusChangeEvent!=null)
            this.OnStatusChangeEvent();
        }

        public void OnAppearing()
        {
            // Sets the button captions from localized resources on each appearance, then reloads
            // the device.
            this.ButtonLock.Text = AppResourceShared.Header_Exit;
            this.ButtonCancelReservation.Text = AppResourceShared.Common_Cancel;
            this.ButtonUnlock.Text = AppResourceShared.Header_Run;
            this.ButtonParking.Text = AppResourceShared.Header_PaidParking;
            this.ButtonDetail.Text = AppResourceShared.Header_Detail;
            this.PricePerMinLabel.Text = AppResourceShared.Header_PricePerMin;
            this.ReloadDevice();
        }

        public void DisableButtons()
        {
            // ButtonDetail is left out, so it stays clickable while the others are disabled.
            this.ButtonReservation.DisableClick();
            this.ButtonCancelReservation.DisableClick();
            this.ButtonLock.DisableClick();
            this.ButtonUnlock.DisableClick();
            this.ButtonParking.DisableClick();
        }

        public void EnableButtons()
        {
            this.ButtonReservation.EnableClick();
            this.ButtonCancelReservation.EnableClick();
            this.ButtonLock.EnableClick();
            this.ButtonUnlock.EnableClick();
            this.ButtonParking.EnableClick();
        }

        private void SetVisibleButtons(Repo.WebShared.WebServices.Common.DeviceUsingDto deviceUsingDto)
        {
            // All buttons are hidden first, so a mode not matched below, or a null mode, leaves
            // none showing. ButtonDetail is never made visible here.
            this.ButtonCancelReservation.IsVisible = false;
            this.ButtonDetail.IsVisible = false;
            this.ButtonLock.IsVisible = false;
            this.ButtonReservation.IsVisible = false;
            this.ButtonUnlock.IsVisible = false;
            this.ButtonParking.IsVisible = false;

            switch (deviceUsingDto.UsingMode)
            {
                // "Parking" shows end-ride (Lock) and resume (Unlock), "Reservation" shows start
                // and cancel, and "Ride" shows paid parking and end-ride.
                case "Parking":
                    this.ButtonLock.IsVisible = true;
                    this.ButtonUnlock.IsVisible = true;
                    break;
                case "Reservation":
                    this.ButtonUnlock.IsVisible = true;
                    this.ButtonCancelReservation.IsVisible = true;
                    break;
                case "Ride":
                    this.ButtonParking.IsVisible = true;
                    this.ButtonLock.IsVisible = true;
                    break;
            }
        }

        private async Task<int> ButtonLockAction()
        {
            // Removes any earlier handler before subscribing, so repeated taps leave one handler
            // and send one lock request per popup answer.
            MessagingCenter.Unsubscribe<FinishDriveViewModel, FinishDriveModel>(this, "PopupFinishDriveResponse");
            // The lock request runs only when FinishDriveViewModel sends
            // "PopupFinishDriveResponse" with the user's helmet, damage and dirt answers. This
            // method returns as soon as the popup is shown.
            MessagingCenter.Subscribe<FinishDriveViewModel, FinishDriveModel>(this, "PopupFinishDriveResponse", async (sender, finishDriveModelResponse) =>
            {
                try
                {
                    // Buttons stay disabled while the request runs, and the finally block enables
                    // them again on every path.
                    this.DisableButtons();
                    var response = await MainRoot.MainRootInstance.ScooterClient.LockDevice(new LockDeviceRequest()
                    {
                        DeviceId = this.getMyDeviceResponse.DeviceUsingDto.Id,
                        LogedUser = MainRoot.MainRootInstance.CurrentUser,
                        PutDownHelmet = finishDriveModelResponse.PutDownHelmet,
                        VehicleIsDamaged = finishDriveModelResponse.VehicleIsDamaged,
                        VehicleIsDirty = finishDriveModelResponse.VehicleIsDirty
                    });

                    if (response.ErrorInfo != null)
                    {
                        await PopupNavigation.Instance.PushAsync(new Views.Popups.AlertPopupPage(new PopupModel(response.ErrorInfo.ErrorMessage ?? "")));
                    }
                    else
                    {
                        // No error but no device in the reply shows the contact-service message in
                        // place of the thank-you message.
                        if (response.Device != null)
                        {
                            await PopupNavigation.Instance.PushAsync(new Views.Popups.AlertPopupPage(new PopupModel(AppResourceShared.Header_ThanksForTheAdventureTogether ?? "")));
                        }
                        else
                        {
                            await PopupNavigation.Instance.PushAsync(new Views.Popups.AlertPopupPage(new PopupModel(AppResourceShared.Header_ContactTheServiceOffice ?? "")));
                        }
                    }

                    // Reload and the status event run only after a reply. After an exception only
                    // the retry popup shows.
                    this.ReloadDevice();
                    CallOnStatusChange();
                }
                catch (Exception)
                {
                    await PopupNavigation.Instance.PushAsync(new Views.Popups.AlertPopupPage(new PopupModel(AppResourceShared.Header_TryAgainInAMinute ?? "")));
                }
                finally
                {
                    this.EnableButtons();
                    // Unsubscribing after each answer means a later message from another popup has
                    // no effect until the button is tapped again.
                    MessagingCenter.Unsubscribe<FinishDriveViewModel, FinishDriveModel>(this, "PopupFinishDriveResponse");
                }
            });


            // Device types 1 and 2 open the finish-ride popup with true, and any other or missing
            // type opens it with false.
            if (this.getMyDeviceResponse.DeviceUsingDto.DeviceTypeId != null &&
                (this.getMyDeviceResponse.DeviceUsingDto.DeviceTypeId == 1 ||
                 this.getMyDeviceResponse.DeviceUsingDto.DeviceTypeId == 2))
                await PopupNavigation.Instance.PushAsync(new Views.Popups.FinishDrivePopupPage(true));
            else
                await PopupNavigation.Instance.PushAsync(new Views.Popups.FinishDrivePopupPage(false));
            return 0;
        }

        private async Task<int> ButtonParkingAction()
        {
            try
            {
                var response = await MainRoot.MainRootInstance.ScooterClient.ParkingDevice(new ParkingDeviceRequest()
                {
                    DeviceId = this.getMyDeviceResponse.DeviceUsingDto.Id,
                    LogedUser = MainRoot.MainRootInstance.CurrentUser
                });

                // A server error returns at once, with no reload or status event. An exception
                // falls through to the reload below.
                if (response.ErrorInfo != null)
                {
                    await PopupNavigation.Instance.PushAsync(new Views.Popups.AlertPopupPage(new PopupModel(response.ErrorInfo.ErrorMessage)));
                    return 0;
                }
                else
                {
                    if (response.Device != null)
                    {
                        // The resource text is followed straight away by response.Device in the
                        // interpolated string, with no separator.
                        await PopupNavigation.Instance.PushAsync(new Views.Popups.AlertPopupPage(new PopupModel($"{AppResourceShared.Header_TheVehicleIsInPaidParkingLot}{response.Device}")));
                    }
                    else
                    {
                        await PopupNavigation.Instance.PushAsync(new Views.Popups.AlertPopupPage(new PopupModel(AppResourceShared.Header_ContactTheServiceOffice ?? "")));
                    }
                }
            }
            catch (Exception)
            {
                await PopupNavigation.Instance.PushAsync(new Views.Popups.AlertPopupPage(new PopupModel(AppResourceShared.Header_TryAgainInAMinute ?? "")));
            }
            this.ReloadDevice();
            CallOnStatusChange();
            return 0;
        }

        private async Task<int> ButtonUnlockAction()
        {
            // The mode read from the last reload decides the request. "Parking" resumes with
            // RunAfterParkingDevice, and any other mode uses a plain UnlockDevice.
            if (this.getMyDeviceResponse.DeviceUsingDto.UsingMode == "Parking")
            {
                await this.UnlockDeviceParking();
            }
            else
            {
                await this.UnlockDeviceNormal();
            }
            // Reloads and raises the status event whatever the unlock result was, since the
            // returned codes are not checked.
            this.ReloadDevice();
            CallOnStatusChange();
            return 0;
        }

        private async void MessageYouAreDriving()
        {
        }

        private async Task<int> UnlockDeviceNormal()
        {
            try
            {
                var response = await MainRoot.MainRootInstance.ScooterClient.UnlockDevice(new UnlockDeviceRequest()
                {
                    DeviceId = this.getMyDeviceResponse.DeviceUsingDto.Id,
                    LogedUser = MainRoot.MainRootInstance.CurrentUser
                });
                // Returns 0 after a server error and -1 otherwise, including after an exception.
                // The caller ignores both.
                if (response.ErrorInfo != null)
                {
                    await PopupNavigation.Instance.PushAsync(new Views.Popups.AlertPopupPage(new PopupModel(response.ErrorInfo.ErrorMessage)));
                    return 0;
                }
                // MessageYouAreDriving is async void with an empty body, so this call shows
                // nothing.
                this.MessageYouAreDriving();
            }
            catch (Exception)
            {
                await PopupNavigation.Instance.PushAsync(new Views.Popups.AlertPopupPage(new PopupModel(AppResourceShared.Header_TryAgainInAMinute ?? "")));
            }
            return -1;
        }

        private async Task<int> UnlockDeviceParking()
        {
            try
            {
                var response = await MainRoot.MainRootInstance.ScooterClient.RunAfterParkingDevice(new RunAfterParkingDeviceRequest()
                {
                    DeviceId = this.getMyDeviceResponse.DeviceUsingDto.Id,
                    LogedUser = MainRoot.MainRootInstance.CurrentUser
                });
                if (response.ErrorInfo != null)
                {
                    await PopupNavigation.Instance.PushAsync(new Views.Popups.AlertPopupPage(new PopupModel(response.ErrorInfo.ErrorMessage)));
                    return 0;
                }
                // Unlike the normal unlock, resuming from parking confirms with a "you are
                // driving" popup.
                await PopupNavigation.Instance.PushAsync(new Views.Popups.AlertPopupPage(new PopupModel(AppResourceShared.Header_YouAreDriving ?? "")));
            }
            catch (Exception)
            {
                await PopupNavigation.Instance.PushAsync(new Views.Popups.AlertPopupPage(new PopupModel(AppResourceShared.Header_TryAgainInAMinute ?? "")));
            }
            return -1;
        }

        private async Task<int> ButtonCancelReservationAction()
        {
            try
            {
                var response = await MainRoot.MainRootInstance.ScooterClient.CancelReservation(new CancelReservationRequest()
                {
                    DeviceId = this.getMyDeviceResponse.DeviceUsingDto.Id,
                    LogedUser = MainRoot.MainRootInstance.CurrentUser
                });
                // A server error returns before the reload, so the header keeps showing the
                // reservation until the next reload.
                if (response.ErrorInfo != null)
                {
                    await PopupNavigation.Instance.PushAsync(new Views.Popups.AlertPopupPage(new PopupModel(response.ErrorInfo.ErrorMessage)));
                    return 0;
                }
                await PopupNavigation.Instance.PushAsync(new Views.Popups.AlertPopupPage(new PopupModel(AppResourceShared.Header_ReservationCanceled ?? "")));
            }
            catch (Exception)
            {
                await PopupNavigation.Instance.PushAsync(new Views.Popups.AlertPopupPage(new PopupModel(AppResourceShared.Header_TryAgainInAMinute ?? "")));
            }

            this.ReloadDevice();
            CallOnStatusChange();
            return 0;
        }

        private async Task<int> ButtonReservationAction()
        {
            try
            {
                var response = await MainRoot.MainRootInstance.ScooterClient.ReservationDevice(new ReservationDeviceRequest()
                {
                    DeviceId = this.getMyDeviceResponse.DeviceUsingDto.Id,
                    LogedUser = MainRoot.MainRootInstance.CurrentUser
                });
                if (response.ErrorInfo != null)
                {
                    await PopupNavigation.Instance.PushAsync(new Views.Popups.AlertPopupPage(new PopupModel(response.ErrorInfo.ErrorMessage)));
                    return 0;
                }

                // The success popup appears only when the reply carries a reservation end. That
                // end is converted from UTC to local time for display, while the timer compares
                // the stored value with DateTime.UtcNow.
                if (response.Device.ReservationTo.HasValue)
                {
                    var dateTime = response.Device.ReservationTo.Value.ToLocalTime();
                    await PopupNavigation.Instance.PushAsync(new Views.Popups.AlertPopupPage(new PopupModel($"{AppResourceShared.Header_WellDoneYouHaveTimeTo} {dateTime} {AppResourceShared.Header_ToStartTheVehicleRun}")));
                }
            }
            catch (Exception)
            {
                await PopupNavigation.Instance.PushAsync(new Views.Popups.AlertPopupPage(new PopupModel(AppResourceShared.Header_TryAgainInAMinute ?? "")));
            }
            this.ReloadDevice();
            CallOnStatusChange();
            return 0;
        }

        private void Timer_Elapsed(object sender, EventArgs e)
        {
            // With nothing loaded the timer stops itself. ReloadDevice starts it again when data
            // arrives.
            if (this.getMyDeviceResponse == null)
            {
                this.timer.Stop();
                return;
            }
            if (this.getMyDeviceResponse.DeviceUsingDto == null)
            {
                this.timer.Stop();
                return;
            }
            // A reservation end takes priority over a start stamp. If both are set, the header
            // counts down to the reservation end.
            if (this.getMyDeviceResponse.DeviceUsingDto.ReservationTo != null)
            {
                // The value is copied before posting to the main thread, so the lambda still uses
                // it if a reload replaces getMyDeviceResponse in the meantime.
                var reservationTo = this.getMyDeviceResponse.DeviceUsingDto.ReservationTo.Value;
                Device.BeginInvokeOnMainThread(() =>
                {
                    var diff = reservationTo - DateTime.UtcNow;

                    // For example, 90 seconds left gives "00:01:30", and 1 day 2 h 3 min 4 s left
                    // gives "01.02:03:04". Once the end has passed, the timer stops and the last
                    // shown value stays.
                    if (diff.TotalSeconds > 0)
                    {
                        this.CountDownInfo.Text = AppResourceShared.Header_ReservationsLeft ?? "";
                        if(diff.Days>=1)                        
                            this.CountDownValue.Text = diff.ToString("dd\\.hh\\:mm\\:ss");
                        else
                            this.CountDownValue.Text = diff.ToString("hh\\:mm\\:ss");
                    }
                    else
                    {
                        this.timer.Stop();
                    }
                });
            }
            else
                if (this.getMyDeviceResponse.DeviceUsingDto.StartUsingStamp != null)
            {
                var startUsingStamp = this.getMyDeviceResponse.DeviceUsingDto.StartUsingStamp.Value;
                Device.BeginInvokeOnMainThread(() =>
                {
                    // Counts up from the start stamp, taken as UTC. A start at 10:00:00 with
                    // UtcNow at 10:25:07 shows "00:25:07". A stamp in the future stops the timer.
                    var diff = DateTime.UtcNow - startUsingStamp;

                    if (diff.TotalSeconds > 0)
                    {
                        this.CountDownInfo.Text = AppResourceShared.Header_YouUseTheVehicleFrom ?? "";
                        if (diff.Days >= 1)
                            this.CountDownValue.Text = diff.ToString("dd\\.hh\\:mm\\:ss");
                        else
                            this.CountDownValue.Text = diff.ToString("hh\\:mm\\:ss");
                    }
                    else
                    {
                        this.timer.Stop();
                    }
                });
            }
            else
            {
                // With neither a reservation end nor a start stamp, there is nothing to count, so
                // the timer stops.
                this.timer.Stop();
            }
        }

        /// <summary>
        /// Declared async void, so callers cannot await it and go on before the new state arrives.
        /// For example, CallOnStatusChange runs while this fetch is still pending.
        /// </summary>
        public async void ReloadDevice()
        {
            try
            {
                this.getMyDeviceResponse = await MainRoot.MainRootInstance.UpdateCurrentDevice();
            }
            catch (Exception)
            {
                // A failed fetch returns quietly and keeps the previous device, visibility and
                // timer state.
                return;
            }

            if (this.getMyDeviceResponse != null && this.getMyDeviceResponse.DeviceUsingDto != null)
            {
                // Labels and button visibility are set on the main thread, while IsVisible and the
                // timer are set on the thread that resumed after the await.
                Device.BeginInvokeOnMainThread(() =>
                {
                    this.SetValues(this.getMyDeviceResponse.DeviceUsingDto);
                });

                this.IsVisible = true;
                this.timer.Start();
                // Runs one tick at once, so the countdown appears without waiting for the first
                // one-second interval.
                this.Timer_Elapsed(null, null);
            }
            else
            {
                // With no device or no usage data, the whole header is hidden and the countdown
                // stops.
                this.IsVisible = false;
                this.timer.Stop();
            }
        }

        private void SetValues(Repo.WebShared.WebServices.Common.DeviceUsingDto deviceUsingDto)
        {
            this.SetVisibleButtons(deviceUsingDto);

            // Only these three modes change the mode label. Any other value leaves the previous
            // label text in place.
            switch (deviceUsingDto.UsingMode)
            {
                case "Reservation":
                    this.StartAnimationReservation();
                    break;
                case "Parking":
                    this.StartAnimationParking();
                    break;
                case "Ride":
                    this.StartAnimationRide();
                    break;
            }

            this.DeviceNumber.Text = deviceUsingDto.DeviceNumber;
            // Formatted with two decimals in the current culture, for example 0.5 becomes "0.50".
            // A null price keeps the previous text.
            if (deviceUsingDto.PricePerMinuteRide != null)
            {
                this.PricePerMinute.Text = deviceUsingDto.PricePerMinuteRide.Value.ToString("N2");
            }
        }

        /// <summary>
        /// Set by the reservation label and cleared by the parking and ride labels, so the
        /// reservation label is written only once per reservation period.
        /// </summary>
        private bool isStartAnimation = false;

        private async void StartAnimationReservation()
        {
            if(!this.isStartAnimation)
            {
                this.isStartAnimation = true;
                // The label is a fixed literal and not a localized resource.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    this.UsingMode.Text = "Rezerwacja";
                });
            }
        }

        private async void StartAnimationParking()
        {
            this.isStartAnimation = false;
            // Written directly and not posted to the main thread. It is reached from SetValues,
            // which ReloadDevice already runs on the main thread.
            this.UsingMode.Text = "Pł. parking";
        }

        private async void StartAnimationRide()
        {
            this.isStartAnimation = false;
            Device.BeginInvokeOnMainThread(async () =>
            {
                this.UsingMode.Text = AppResourceShared.Header_Ride;
            });
        }

        private async Task<int> CancelReservationAction()
        {
            // The reply is not checked and no popup or status event follows. Only a reload runs,
            // and an exception from the request goes to the caller.
            await MainRoot.MainRootInstance.ScooterClient.CancelReservation(new CancelReservationRequest()
            {
                DeviceId = this.getMyDeviceResponse.DeviceUsingDto.Id,
                LogedUser = MainRoot.MainRootInstance.CurrentUser
            });
            this.ReloadDevice();
            return 0;
        }

        private async Task<int> StartUsingAction()
        {
            // Without loaded data it asks the user to wait and sends no request.
            if (this.getMyDeviceResponse == null || this.getMyDeviceResponse.DeviceUsingDto == null)
            {
                await PopupNavigation.Instance.PushAsync(new Views.Popups.AlertPopupPage(new PopupModel(AppResourceShared.Header_WaitForTheDataToLoad ?? "")));
                return 0;
            }
            try
            {
                var response = await MainRoot.MainRootInstance.ScooterClient.UnlockDevice(new UnlockDeviceRequest()
                {
                    DeviceId = this.getMyDeviceResponse.DeviceUsingDto.Id,
                    LogedUser = MainRoot.MainRootInstance.CurrentUser
                });
                if (response.ErrorInfo != null)
                {
                    await PopupNavigation.Instance.PushAsync(new Views.Popups.AlertPopupPage(new PopupModel(response.ErrorInfo.ErrorMessage)));
                    return 0;
                }
                // A reply with no error and no device shows no popup, and the reload still runs.
                if (response.Device != null)
                {
                    await PopupNavigation.Instance.PushAsync(new Views.Popups.AlertPopupPage(new PopupModel(AppResourceShared.Header_NowYouCanSlide ?? "")));
                }
            }
            catch (Exception)
            {
                await PopupNavigation.Instance.PushAsync(new Views.Popups.AlertPopupPage(new PopupModel(AppResourceShared.Header_TryAgainInAMinute ?? "")));
            }
            this.ReloadDevice();
            return 0;
        }

        private async Task<int> StopUsingAction()
        {
            // Same guard as StartUsingAction. This lock sends no helmet, damage or dirt answers,
            // unlike the popup-driven lock in ButtonLockAction.
            if (this.getMyDeviceResponse == null || this.getMyDeviceResponse.DeviceUsingDto == null)
            {
                await PopupNavigation.Instance.PushAsync(new Views.Popups.AlertPopupPage(new PopupModel(AppResourceShared.Header_WaitForTheDataToLoad ?? "")));
                return 0;
            }
            try
            {
                var response = await MainRoot.MainRootInstance.ScooterClient.LockDevice(new LockDeviceRequest()
                {
                    DeviceId = this.getMyDeviceResponse.DeviceUsingDto.Id,
                    LogedUser = MainRoot.MainRootInstance.CurrentUser
                });
                if (response.ErrorInfo != null)
                {
                    await PopupNavigation.Instance.PushAsync(new Views.Popups.AlertPopupPage(new PopupModel(response.ErrorInfo.ErrorMessage)));
                    return 0;
                }
                if (response.Device != null)
                {
                    await PopupNavigation.Instance.PushAsync(new Views.Popups.AlertPopupPage(new PopupModel(AppResourceShared.Header_ThanksForTheAdventure ?? "")));
                }
            }
            catch (Exception)
            {
                await PopupNavigation.Instance.PushAsync(new Views.Popups.AlertPopupPage(new PopupModel(AppResourceShared.Header_TryAgainInAMinute ?? "")));
            }
            // Reloads after success, server error-free replies and exceptions alike. A server
            // error returns earlier and skips it.
            this.ReloadDevice();
            return 0;
        }
    }
}
