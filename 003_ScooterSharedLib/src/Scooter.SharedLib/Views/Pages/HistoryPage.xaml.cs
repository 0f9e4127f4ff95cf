/*
 * Lists the user's past rides and opens a detail page for a tapped ride. On each appearance the
 * page first resolves the user, then loads the list only if it is still empty, so coming back from
 * a detail page keeps the loaded items. Any error there is ignored.
 */
using Scooter.SharedLib.Model.Popups;
using Scooter.SharedLib.Models.ListViewItems;
using Scooter.SharedLib.Root;
using Scooter.SharedLib.ViewModels.Pages;
using Scooter.SharedLib.Views.Popups;
using System;
using System.ComponentModel;
using Xamarin.Forms;

namespace Scooter.SharedLib.Views.Pages
{
    [DesignTimeVisible(false)]
    public partial class HistoryPage : ContentPage
    {
        private HistoryViewModel _viewModel;

        public HistoryPage()
        {
            InitializeComponent();

            BindingContext = _viewModel = new HistoryViewModel(Navigation);
        }

        protected override async void OnAppearing()
        {
            try
            {
                base.OnAppearing();
                // Awaiting the user first means the load command runs only after the user is
                // resolved.
                await _viewModel.TryGetUser();

                if (_viewModel.Items.Count == 0)
                    _viewModel.LoadItemsCommand.Execute(null);

            }
            catch (Exception)
            {
                // ignored
            }
        }

        private async void OnItemSelected(object sender, SelectedItemChangedEventArgs args)
        {
            var item = args.SelectedItem as DeviceUsingItem;
            // Clearing SelectedItem below raises this event again with a null item, and this check
            // stops a second navigation.
            if (item == null) return;

            // Each tap builds a new view model and page, and that page sends its own history
            // request.
            await Navigation.PushAsync(new HistoryDetailPage(new HistoryDetailViewModel(item)));

            // Manually deselect item.
            ItemsListView.SelectedItem = null;
        }
    }
}
