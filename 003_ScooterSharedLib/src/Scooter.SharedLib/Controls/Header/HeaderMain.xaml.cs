/*
 * A Xamarin.Forms header view that keeps swapping in advert images fetched from a web service. The
 * constructor starts a background thread running InitContent, which polls for an advert for the
 * current user and hands each decoded image to ShowAdvertisement on the UI thread. The shared
 * thread field acts as a running flag: a left swipe starts another polling cycle only after the
 * previous one has set it back to null. A right swipe toggles the image with a scale animation.
 */
using Scooter.Repo.WebShared.WebServices.PublicService;
using Scooter.SharedLib.Root;

using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Scooter.SharedLib.Controls.Header {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HeaderMain : ContentView {
        private Thread thread;

        public HeaderMain() {
            InitializeComponent();
            try {
                if (thread == null) {
                    thread = new Thread(InitContent);
                    thread.Start();
                }
            } catch { }
        }

        private async void OnSwiped(object sender, SwipedEventArgs e) {
            this.ToString();
            switch (e.Direction) {
                case SwipeDirection.Left:
                    if (thread == null) {
                        thread = new Thread(InitContent);
                        thread.Start();
                    }
                    break;
                case SwipeDirection.Right: {
                        // When hiding, shrink to zero first; when showing, flip visibility first
                        // so the grow-back animation is seen.
                        if (AdvertImage.IsVisible) {
                            await AdvertImage.ScaleTo(0, 2000);
                        }
                        AdvertImage.IsVisible = !AdvertImage.IsVisible;
                        if (AdvertImage.IsVisible) {
                            await AdvertImage.ScaleTo(1, 2000);
                        }

                        break;
                    }
                case SwipeDirection.Right | SwipeDirection.Left:
                case SwipeDirection.Up:
                case SwipeDirection.Down:
                    break;
            }
        }

        /// <summary>
        /// Polls 15 times, 10 seconds apart, after an initial 10-second wait, so one cycle lasts
        /// about two and a half minutes.
        /// </summary>
        private async void InitContent() {
            try {
                Thread.Sleep(10000);
                for (int x = 0; x < 15; x++) {
                    GetAdvertismentResponse result = await MainRoot.MainRootInstance.ScooterClient.GetAdvertisment(MainRoot.MainRootInstance.CurrentUser);
                    if (result != null && result.AdvertismentResponse != null) {
                        // Malformed base64 throws here and ends the whole cycle through the catch
                        // below.
                        byte[] img = Convert.FromBase64String(result.AdvertismentResponse.Image);
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            ShowAdvertisement(img);
                        });
                    }
                    Thread.Sleep(10000);
                }
            }
            catch (Exception) {
                
            }
            // Also reached after an exception, so a later left swipe can always restart polling.
            thread = null;
        }

        private async void ShowAdvertisement(byte[] image) {
            var transitionTime = 600u;
            // With a width of 300, the old image slides to -300, the new one jumps to +300 and
            // slides back to 0.
            var displacement = AdvertImage.Width;

            await Task.WhenAll(
                AdvertImage.FadeTo(0, transitionTime, Easing.Linear),
                AdvertImage.TranslateTo(-displacement, 0, transitionTime, Easing.CubicInOut));

            AdvertImage.Source = ImageSource.FromStream(() => new MemoryStream(image));
            // A zero duration moves the now-invisible image off the right edge at once.
            await AdvertImage.TranslateTo(displacement, 0, 0);

            await Task.WhenAll(
               AdvertImage.FadeTo(1, transitionTime, Easing.Linear),
               AdvertImage.TranslateTo(0, 0, transitionTime, Easing.CubicInOut));
        }

        void ScrollView_Scrolled(object sender, ScrolledEventArgs e) { }
    }
}
