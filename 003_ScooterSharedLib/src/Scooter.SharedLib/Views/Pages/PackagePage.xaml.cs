/*
 * Shows a list of subscription packages beside a frame for the current package: on appearing, the
 * frame is made visible and scaled to full size, and the view model loads the list and fills that
 * frame. Tapping an item opens its selection page, and the close image shrinks and hides the
 * frame.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Scooter.SharedLib.ViewModels.Pages;
using Scooter.Repo.WebShared.WebServices.Common;

namespace Scooter.SharedLib.Views.Pages
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PackagePage : ContentPage
	{
        PackagePageViewModel _viewModel;
        private async void AvailableLabel_Tapped(object sender, EventArgs e)
        {
            var lbl = sender as Label;
            await lbl.RotateYTo(360, 2000);
            // RotateYTo targets an absolute angle, so resetting to 0 lets the next tap spin a full
            // turn again.
            lbl.RotationY = 0;
        }

        public PackagePage()
		{
			InitializeComponent();
			_viewModel = new PackagePageViewModel(Navigation);
			BindingContext = _viewModel;
		}

		private async void OnItemSelected(object sender, SelectedItemChangedEventArgs args)
		{
			var item = args.SelectedItem as SubscriptionTypeDto;
			// Clearing the selection below raises this handler again with a null item, which
			// returns here.
			if (item == null)
				return;

			await Navigation.PushAsync(new PackageSelectPage(item));

			// Manually deselect item.
			ItemsListView.SelectedItem = null;
		}

		protected override void OnAppearing()
		{
            base.OnAppearing();
            // The frame is shown again because HideActualPackage leaves it hidden at scale 0.
            ActualPackageFrame.IsVisible = true;
            ActualPackageFrame.ScaleTo(1, 500);
            _viewModel.LoadItems();
            _viewModel.LoadCurrentSubscription(ActualPackageFrame);
        }

        private void CloseImage_Tapped(object sender, EventArgs e)
        {
            HideActualPackage();
        }

        private async void HideActualPackage()
        {
            await ActualPackageFrame.ScaleTo(0, 500);
            // Hiding waits for the shrink to finish so the animation stays visible.
            ActualPackageFrame.IsVisible = false;
        }
    }
}
