// Stand-in for ZXing.Net.Mobile.Forms: the scanner page (the camera is a device: the host delivers what it read).
using Xamarin.Forms;

namespace ZXing.Mobile
{
    public class MobileBarcodeScanningOptions { }
}

namespace ZXing.Net.Mobile.Forms
{
    public class ZXingScannerPage : ContentPage
    {
        public delegate void ScanResultDelegate(Result result);

        public ZXingScannerPage(ZXing.Mobile.MobileBarcodeScanningOptions options = null, View customOverlay = null)
        {
            Content = customOverlay;
        }

        public bool IsScanning { get; set; }
        public bool IsTorchOn { get; private set; }
        public event ScanResultDelegate OnScanResult;

        public void ToggleTorch() => IsTorchOn = !IsTorchOn;

        protected override void OnAppearing() { base.OnAppearing(); IsScanning = true; }
        protected override void OnDisappearing() { IsScanning = false; base.OnDisappearing(); }

        // Host side: the camera read a code; the page reports it while it is scanning.
        public void RaiseScanResult(Result result)
        {
            if (IsScanning) OnScanResult?.Invoke(result);
        }
    }
}
