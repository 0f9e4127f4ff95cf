using Scooter.SharedLib.ViewModels.Tabs;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Scooter.SharedLib.Views.Tabs
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegisterView : ContentView
    {
        public RegisterViewModel _viewModel;

        public RegisterView()
        {
            InitializeComponent();

            BindingContext = _viewModel = new RegisterViewModel();
        }

        public void OnAppearing()
        {
            _viewModel.GetCheckboxList(CheckBoxList);
        }

        private void StackLayout_LayoutChanged(object sender, EventArgs e)
        {
        }
    }
}
