using Scooter.Repo.WebShared.WebServices.Common;
using Scooter.Repo.WebShared.WebServices.DeviceService.GetCurrentSubscription;
using Scooter.SharedLib.Resources;
using Scooter.SharedLib.Root;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace Scooter.SharedLib.ViewModels.Pages
{
    public class PackagePageViewModel : BaseViewModel
    {
        public ObservableCollection<SubscriptionTypeDto> Items { get; } = new ObservableCollection<SubscriptionTypeDto>();

        private GetCurrentSubscriptionResponse _currentSubscription;
        public GetCurrentSubscriptionResponse CurrentSubscription
        {
            get => _currentSubscription;
            set
            {
                SetProperty(ref _currentSubscription, value);
                OnPropertyChanged(nameof(IsCurrentSubscription));
            }
        }

        public bool IsCurrentSubscription => CurrentSubscription?.Subscription != null;

        public PackagePageViewModel(INavigation navigation)
        {
            Navigation = navigation;
        }

        public async void LoadItems()
        {
            if (IsBusy)
                return;
            IsBusy = true;
            var response = await MainRoot.MainRootInstance.ScooterClient.GetSubscriptions(MainRoot.MainRootInstance.CurrentUser);
            if (response != null && await MainRoot.MainRootInstance.CheckResponse(response.ErrorInfo))
            {
                Items.Clear();
                foreach (var subscription in response.Subscriptions)
                    Items.Add(subscription);
            }
            IsBusy = false;
        }

        public async void LoadCurrentSubscription(Frame frame)
        {
            var response = await MainRoot.MainRootInstance.ScooterClient.GetCurrentSubscription(MainRoot.MainRootInstance.CurrentUser);
            CurrentSubscription = response != null && await MainRoot.MainRootInstance.CheckResponse(response.ErrorInfo) ? response : null;
            frame.IsVisible = IsCurrentSubscription;
        }
    }
}
