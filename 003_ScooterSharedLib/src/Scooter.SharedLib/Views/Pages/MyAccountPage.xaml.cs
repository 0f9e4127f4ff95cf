/*
 * Builds the account page by handing its underline box, section layouts and header labels to a
 * view model bound as context, and passes each page appearance on to the payment and documents
 * views.
 */
using System.Collections.Generic;
using Scooter.SharedLib.ViewModels.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Scooter.SharedLib.Views.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyAccountPage : ContentPage
    {
        MyAccountViewModel _viewModel;

        public MyAccountPage()
        {
            InitializeComponent();

            // Both lists keep the same account, documents, payment order.
            List<StackLayout> stackLayouts = new List<StackLayout>() { this.AccountStackLayout,
                    this.DocumentsStackLayout, this.PaymentStackLayout };

            List<Label> labels = new List<Label>() { this.AccountLabel,
                    this.DocumentsLabel, this.PaymentLabel };

            BindingContext = _viewModel = new MyAccountViewModel(
                    this.UnderLineBoxView, stackLayouts, labels);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Passes the page appearance on, payment view first.
            this.PaymentView.OnAppearing();
            this.DocumentsView.OnAppearing();
        }
    }
}
