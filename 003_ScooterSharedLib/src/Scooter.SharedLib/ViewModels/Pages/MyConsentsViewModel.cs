using Scooter.SharedLib.Resources;
using Scooter.SharedLib.Root;
using Scooter.SharedLib.Views.Controls;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;

namespace Scooter.SharedLib.ViewModels.Pages
{
    public class MyConsentsViewModel : BaseViewModel
    {
        private List<CheckBoxView> _checkBoxViews = new List<CheckBoxView>();

        public string ConsentText => AppResourceShared.MyConsents_CONSENT;
        public string SaveButtonText => AppResourceShared.Common_Save;

        public ICommand SaveConsentsCommand { get; private set; }

        public MyConsentsViewModel()
        {
            SaveConsentsCommand = new Command(async () =>
            {
                // every check box shows its own error; nothing is sent while one fails
                if (_checkBoxViews.Count(c => !c.viewModel.CheckBoxValidation()) > 0)
                    return;
                var regulationList = _checkBoxViews.Where(c => c.viewModel.IsChecked).Select(c => c.viewModel.Id).ToList();
                var response = await MainRoot.MainRootInstance.ScooterClient.SaveConsents(MainRoot.MainRootInstance.CurrentUser, regulationList);
                await MainRoot.MainRootInstance.CheckResponse(response, AppResourceShared.MyConsents_DataHasBeenSaved);
            });
        }

        public async void GetConsents(StackLayout checkBoxList)
        {
            var response = await MainRoot.MainRootInstance.ScooterClient.GetCurrentConsents(MainRoot.MainRootInstance.CurrentUser);
            if (response == null || !await MainRoot.MainRootInstance.CheckResponse(response.ErrorInfo))
                return;

            _checkBoxViews = response.CheckBoxes.Select(c => new CheckBoxView(c)).ToList();
            checkBoxList.Children.Clear();
            foreach (var checkBox in _checkBoxViews)
            {
                checkBox.viewModel.IsChecked = response.AcceptedCheckBoxes?.Contains(checkBox.viewModel.Id) ?? false;
                checkBoxList.Children.Add(checkBox);
            }
        }
    }
}
