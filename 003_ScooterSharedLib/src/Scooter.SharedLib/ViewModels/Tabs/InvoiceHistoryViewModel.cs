/*
 * Shows the current user's invoice list and opens the invoice the user picks. LoadItems fetches
 * the history and, if the response passes CheckResponse, refills the observable Items collection
 * so a bound list updates. OnItemSelected asks the server for the chosen invoice's file by id,
 * writes the bytes into the app cache directory and hands that file to the platform launcher.
 */
using Scooter.SharedLib.Models.ListViewItems;
using Scooter.SharedLib.Root;
using System.Collections.ObjectModel;
using Xamarin.Essentials;

namespace Scooter.SharedLib.ViewModels.Tabs
{
    public class InvoiceHistoryViewModel : BaseViewModel
    {
        public ObservableCollection<InvoiceListItemModel> Items { get; set; }

        public string InvoicesLabelText
        {
            get => "Faktury";
        }

        public InvoiceHistoryViewModel()
        {
            // Sets the Title that BaseViewModel provides.
            Title = "Main";
            Items = new ObservableCollection<InvoiceListItemModel>();
        }

        public async void LoadItems()
        {
            var response = await MainRoot.MainRootInstance.ScooterClient.GetInvoiceHistory(MainRoot.MainRootInstance.CurrentUser);
            if (response != null && await MainRoot.MainRootInstance.CheckResponse(response.ErrorInfo))
            {
                // Items are cleared only after a successful check, so a failed reload keeps the
                // old list on screen.
                Items.Clear();
                foreach (var item in response.InvoiceList)
                {
                    Items.Add(new InvoiceListItemModel(item));
                }
            }
        }

        public async void OnItemSelected(InvoiceListItemModel item)
        {
            var request = new Repo.WebShared.WebServices.LogedUserService.GetInvoiceFile.GetInvoiceFileRequest
            {
                LogedUser = MainRoot.MainRootInstance.CurrentUser,
                InvoiceId = item.Id
            };
            var response = await MainRoot.MainRootInstance.ScooterClient.GetInvoiceFile(request);
            if (await MainRoot.MainRootInstance.CheckResponse(response.ErrorInfo))
            {
                // Because ?? binds looser than +, the name is response.Pdf as given, otherwise the
                // item name with '/' turned into '-' plus ".pdf", e.g. "A/12" becomes "A-12.pdf";
                // the replacement stops Path.Combine reading the slash as a folder.
                var file = System.IO.Path.Combine(FileSystem.CacheDirectory, response.Pdf ?? item.Name.Replace('/', '-') + ".pdf");
                // An existing cached file with the same name is overwritten.
                System.IO.File.WriteAllBytes(file, response.File);

                await Launcher.OpenAsync(new OpenFileRequest
                {
                    File = new ReadOnlyFile(file)
                });
            }
        }
    }
}
