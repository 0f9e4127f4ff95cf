using AdminDormeLio.ViewModels.Pages;
using Scooter.SharedLib.Models.ListViewItems;
using Scooter.SharedLib.Root;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AdminDormeLio.Views.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MenuPage : ContentPage
    {
        public MenuPage()
        {
            InitializeComponent();
            BindingContext = new MenuViewModel();
        }

        private async void OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            if (!(e.SelectedItem is HomeMenuItem item))
                return;

            await MainRoot.MainRootInstance.MainPage.NavigateFromMenu(item.Id);
            ListViewMenu.SelectedItem = null;
        }
    }
}
