using Rg.Plugins.Popup.Pages;
using Scooter.SharedLib.Model.Popups;
using Scooter.SharedLib.ViewModels.Popups;

namespace Scooter.SharedLib.Views.Popups
{
    public partial class AlertPopupPage : PopupPage
    {
        public AlertPopupPage(PopupModel model)
        {
            InitializeComponent();
            BindingContext = new PopupViewModel(model);
        }
    }
}
