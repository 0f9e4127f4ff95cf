using Scooter.SharedLib.ViewModels.Tabs;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Scooter.SharedLib.Views.Tabs
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InvoicesDataView : ContentView
    {
        private InvoiceDataViewModel _viewModel;

        public InvoicesDataView()
        {
            InitializeComponent();
            BindingContext = _viewModel = new InvoiceDataViewModel();
        }

        public void OnAppearing()
        {
            _viewModel.OnAppearing();
        }
    }
}
