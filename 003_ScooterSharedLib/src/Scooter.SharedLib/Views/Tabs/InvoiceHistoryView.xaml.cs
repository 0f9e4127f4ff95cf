using Scooter.SharedLib.Models.ListViewItems;
using Scooter.SharedLib.ViewModels.Tabs;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Scooter.SharedLib.Views.Tabs
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InvoiceHistoryView : ContentView
    {
        public InvoiceHistoryView()
        {
            InitializeComponent();
            BindingContext = _viewModel = new InvoiceHistoryViewModel();
        }

        public void OnAppearing()
        {
            if (_viewModel.Items.Count == 0)
            {
                _viewModel.LoadItems();
            }
        }

        private void OnItemSelected(object sender, SelectedItemChangedEventArgs args)
        {
            if (!(args.SelectedItem is InvoiceListItemModel item))
            {
                return;
            }

            _viewModel.OnItemSelected(item);

            // Manually deselect item.
            ItemsListView.SelectedItem = null;
        }

        private InvoiceHistoryViewModel _viewModel;
    }
}
