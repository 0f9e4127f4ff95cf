/*
 * Builds the login/register page and makes a LoginRegisterViewModel its binding context, giving it
 * the underline box, both stack layouts and both labels; appearing is passed on to the embedded
 * register view.
 */
using Scooter.SharedLib.Views.Controls;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using Scooter.SharedLib.ViewModels.Pages;

namespace Scooter.SharedLib.Views.Pages {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginRegisterPage : ContentPage {
        LoginRegisterViewModel _viewModel;
        public LoginRegisterPage()
        {
            InitializeComponent();

            // Both lists put the register element at index 0 and the login element at index 1.
            List<StackLayout> stackLayouts = new List<StackLayout>() { RegisterStackLayout, LoginStackLayout };
            List<Label> labels = new List<Label>() { RegisterLabel, LoginLabel };
            this.BindingContext = _viewModel = new LoginRegisterViewModel(UnderLineBoxView, stackLayouts, labels);
        }

        protected override void OnAppearing()
        {
            // Passes the page's appearing event on to RegisterView.
            RegisterView.OnAppearing();
        }
    }
}
