using Scooter.SharedLib.ViewModels.Tabs;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Scooter.SharedLib.Views.Tabs
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyAccountAccountView : ContentView
    {
        MyAccountAccountViewModel _viewModel;

        public MyAccountAccountView()
        {
            InitializeComponent();

            BindingContext = _viewModel = new MyAccountAccountViewModel();
        }
    }
}
