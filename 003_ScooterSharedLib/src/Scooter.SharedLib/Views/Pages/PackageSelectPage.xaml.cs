using Scooter.Repo.WebShared.WebServices.Common;
using Scooter.SharedLib.ViewModels.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Scooter.SharedLib.Views.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PackageSelectPage : ContentPage
    {
        public PackageSelectPage(SubscriptionTypeDto subscription)
        {
            InitializeComponent();
            BindingContext = new PackageSelectViewModel(subscription);
        }
    }
}
