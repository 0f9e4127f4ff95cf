using Scooter.SharedLib.ViewModels.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Scooter.SharedLib.Views.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AdminVehicleDetailsPage : ContentPage
    {
        public AdminVehicleDetailsPage()
        {
            InitializeComponent();
            BindingContext = new AdminVehicleDetailsViewModel();
        }
    }
}
