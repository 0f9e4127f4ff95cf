/*
 * Builds the login view's XAML content, then binds it to a new LoginViewModel that is given
 * RememberMe.
 */
using Scooter.SharedLib.ViewModels.Tabs;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Scooter.SharedLib.Views.Tabs
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginView : ContentView
    {
        private LoginViewModel _viewModel;

        public LoginView()
        {
            InitializeComponent();
            // One view model instance is both stored in _viewModel and set as BindingContext, so
            // the view's bindings resolve against it.
            BindingContext = _viewModel = new LoginViewModel(RememberMe);
        }
    }
}
