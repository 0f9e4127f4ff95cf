/*
 * Builds an invoice page whose view model gets the underline box view, two stack layouts and two
 * labels, and serves as its binding context. When the page appears, it passes the appearing event
 * on to its two child views.
 */
using Scooter.SharedLib.ViewModels.Pages;
using Scooter.SharedLib.Views.Tabs;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Collections.Generic;

namespace Scooter.SharedLib.Views.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InvoicePage : ContentPage
    {
        private InvoiceViewModel _viewModel;
        public InvoicePage()
        {
            InitializeComponent();
            // Both lists put the data entry first and the history entry second.
            var stackLayouts = new List<StackLayout>
            {
                InvoicesDataStackLayout,
                InvoicesHistoryStackLayout,
            };
            var labels = new List<Label>
            {
                InvoicesDataLabel,
                InvoicesHistoryLabel,
            };
            BindingContext = _viewModel = new InvoiceViewModel(UnderLineBoxView, stackLayouts, labels);
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Contained views get no appearing event from Xamarin.Forms, so the page calls each
            // one itself after the base handler.
            InvoiceDataView.OnAppearing();
            InvoiceHistoryView.OnAppearing();
        }

    }
}
