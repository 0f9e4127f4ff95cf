using Scooter.Repo.WebShared.Helpers.CrossPlatform;
using Scooter.SharedLib.Interfaces;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Scooter.SharedLib.Views.Tabs
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyAccountAccountView : ContentView
    {
        public MyAccountAccountView()
        {
            InitializeComponent();
        }
    }
}
