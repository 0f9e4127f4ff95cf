using Scooter.SharedLib.ViewModels.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Scooter.SharedLib.Views.Tabs
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyAccountDocumentsView : ContentView
    {
        MyAccountDocumentsViewModel _viewModel;

        public MyAccountDocumentsView()
        {
            InitializeComponent();
            BindingContext = _viewModel = new MyAccountDocumentsViewModel();
        }

        public void OnAppearing()
        {
            _viewModel.Refresh();
        }
    }
}
