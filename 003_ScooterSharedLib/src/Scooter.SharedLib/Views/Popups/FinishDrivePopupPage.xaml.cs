/*
 * Shows a popup bound to a FinishDriveViewModel built from the helmet flag, and overrides both
 * dismissal gestures.
 */
using Scooter.SharedLib.ViewModels.Popups;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Scooter.Repo.WebShared;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Scooter.SharedLib.Views.Popups
{
    public partial class FinishDrivePopupPage : PopupPage
    {
        
        private FinishDriveViewModel _viewModel;

        public FinishDrivePopupPage(bool hasHelmet)
        {
            InitializeComponent();
            BindingContext = _viewModel = new FinishDriveViewModel(hasHelmet);
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true marks the back press as handled, so the popup is not closed.
            return true;
        }

        protected override bool OnBackgroundClicked()
        {
            // Returning false stops a tap outside the popup from closing it.
            return false;
        }
    }
}
