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
                        if (Img1.IsVisible) {
                            await Img1.ScaleTo(0, 2000);
                        }
                        Img1.IsVisible = !Img1.IsVisible;
                        if (Img1.IsVisible) {
                            await Img1.ScaleTo(1, 2000);
                        }

                        break;
                    }
                case SwipeDirection.Right | SwipeDirection.Left:
                case SwipeDirection.Up:
                case SwipeDirection.Down:
                    break;
            }
        }

        private async void InitContent() {
            try {
                Thread.Sleep(10000);
                for (int x = 0; x < 15; x++) {
                    GetAdvertismentResponse result = await MainRoot.MainRootInstance.ScooterClient.GetAdvertisment(MainRoot.MainRootInstance.CurrentUser);
                    if (result != null && result.AdvertismentResponse != null) {
                        string bs64 = result.AdvertismentResponse.Image;
                        byte[] img = Convert.FromBase64String(bs64);
                        Device.BeginInvokeOnMainThread((Action)(() =>
                        {
                            InitContentProccess(img);
                        }));
                    }
                    Thread.Sleep(10000);
                }
            }
            catch (Exception) {
                
            }
            thread = null;
        }

        private async void InitContentProccess(byte[] img) {
            var transitionTime = 600u;
            var displacement = Img1.Width;

            await Task.WhenAll(
                Img1.FadeTo(0, transitionTime, Easing.Linear),
                Img1.TranslateTo(-displacement, 0, transitionTime, Easing.CubicInOut));

            Img1.Source = ImageSource.FromStream(() => new MemoryStream(img));
            await Img1.TranslateTo(displacement, 0, 0);

            await Task.WhenAll(
               Img1.FadeTo(1, transitionTime, Easing.Linear),
               Img1.TranslateTo(0, 0, transitionTime, Easing.CubicInOut));
        }

        void ScrollView_Scrolled(object sender, ScrolledEventArgs e) { }
    }
}
