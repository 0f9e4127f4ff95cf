using Scooter.SharedLib.ViewModels.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Scooter.SharedLib.Views.Tabs
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyAccountPaymentView : ContentView
    {
        MyAccountPaymentViewModel _viewModel;

        public MyAccountPaymentView()
        {
            InitializeComponent();
            BindingContext = _viewModel = new MyAccountPaymentViewModel();
        }

        public void OnAppearing()
        {
            _viewModel.CheckCardStatus();
        }
    }
}
