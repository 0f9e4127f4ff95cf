/*
 * Sets the page title to "About" and exposes one command that asks the device to open a fixed web
 * address through Device.OpenUri.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;
using Scooter.SharedLib.ViewModels;

namespace AdminDormeLio.ViewModels.Pages
{
    public class AboutViewModel : BaseViewModel
    {
        public AboutViewModel()
        {
            Title = "About";
            OpenWebCommand = new Command(() => Device.OpenUri(new Uri("https://xamarin.com/platform")));
        }

        public ICommand OpenWebCommand { get; }
    }
}
