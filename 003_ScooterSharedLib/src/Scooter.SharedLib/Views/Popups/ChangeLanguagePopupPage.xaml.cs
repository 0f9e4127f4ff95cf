using Rg.Plugins.Popup.Pages;
using Scooter.SharedLib.ViewModels.Popups;

namespace Scooter.SharedLib.Views.Popups
{
    public partial class ChangeLanguagePopupPage : PopupPage
    {
        public ChangeLanguagePopupPage()
        {
            InitializeComponent();
            BindingContext = new ChangeLanguageViewModel();
        }
    }
}
