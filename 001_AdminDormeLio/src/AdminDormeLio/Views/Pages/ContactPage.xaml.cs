/*
 * Code-behind for a compiled XAML page that creates one contact view model and binds the page to
 * it.
 */
using AdminDormeLio.ViewModels.Pages;
using Xamarin.Forms.Xaml;

namespace AdminDormeLio.Views.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ContactPage
    {
        ContactViewModel _viewModel;
        public ContactPage()
        {
            InitializeComponent();
            // The same instance is stored in the field and used as the binding context.
            BindingContext = _viewModel = new ContactViewModel();            
        }
    }
}
