using Scooter.Repo.WebShared.WebServices.Common;
using Scooter.SharedLib.ViewModels.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Scooter.SharedLib.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CheckBoxView : ContentView
    {
        public CheckBoxViewModel viewModel;

        public CheckBoxView()
        {
            InitializeComponent();
        }

        public CheckBoxView(CheckBoxDto checkBox) : this()
        {
            Init(checkBox);
        }

        public void Init(CheckBoxDto checkBox)
        {
            BindingContext = viewModel = new CheckBoxViewModel(checkBox);
        }
    }
}
