/*
 * Builds the consents page from compiled XAML, binds it to a new view model, and loads consent
 * data into the CheckBoxList control whenever the page appears.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Scooter.SharedLib.ViewModels.Pages;
using Scooter.SharedLib.ViewModels;

namespace Scooter.SharedLib.Views.Pages
{
    /// <summary>
    /// MyConsentsPage Page This page is used to acquire consent data.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyConsentsPage : ContentPage
    {
        private MyConsentsViewModel _viewModel;
        public MyConsentsPage()
        {
            InitializeComponent();
            // Keeping the same instance in _viewModel lets OnAppearing call it without casting
            // BindingContext.
            BindingContext = _viewModel = new MyConsentsViewModel();
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Runs on every appearance, so returning to the page reloads the consents.
            _viewModel.GetConsents(CheckBoxList);
        }
    }
}
