/*
 * Builds the page from XAML, then makes a view model, given two named controls and the page's
 * navigation, its binding context.
 */
using Scooter.SharedLib.ViewModels.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Scooter.SharedLib.Views.Pages
{
	
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class LoginByAdminPage : ContentPage
	{
        LoginByAdminViewModel _viewModel = null;
        public LoginByAdminPage()
        {
            // Must run first, because it creates RememberMe and SystemPicker, which would
            // otherwise be null when passed below.
            InitializeComponent();
            BindingContext = _viewModel = new LoginByAdminViewModel(RememberMe, SystemPicker, Navigation);
        }
	}
}
