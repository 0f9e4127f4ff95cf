using Scooter.Repo.WebShared.WebServices.Common;
using Scooter.Repo.WebShared.WebServices.DeviceService.BuySubscriptionByCreditCard;
using Scooter.SharedLib.Root;
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace Scooter.SharedLib.ViewModels.Pages
{
    public class PackageSelectViewModel : BaseViewModel
    {
        public SubscriptionTypeDto Subscription { get; }

        public string BuyOnlineButtonText => "Kup online";
        public string BuyByCardButtonText => "Kup kartą";

        public ICommand BuyOnlineCommand { get; private set; }
        public ICommand BuyByCardCommand { get; private set; }

        public PackageSelectViewModel(SubscriptionTypeDto subscription)
        {
            Subscription = subscription;
            Title = subscription.Name;

            BuyOnlineCommand = new Command(async () =>
            {
                var response = await MainRoot.MainRootInstance.ScooterClient.BuySubscriptionByPayOnline(new BuySubscriptionByPayOnlineRequest
                {
                    LogedUser = MainRoot.MainRootInstance.CurrentUser,
                    SubscriptionTypeId = Subscription.Id
                });
                if (response != null && await MainRoot.MainRootInstance.CheckResponse(response.ErrorInfo) && !string.IsNullOrWhiteSpace(response.Url))
                    Device.OpenUri(new Uri(response.Url));
            });

            BuyByCardCommand = new Command(async () =>
            {
                var response = await MainRoot.MainRootInstance.ScooterClient.BuySubscriptionCreditCard(new BuySubscriptionByCreditCardRequest
                {
                    LogedUser = MainRoot.MainRootInstance.CurrentUser,
                    SubscriptionTypeId = Subscription.Id
                });
                if (response != null)
                    await MainRoot.MainRootInstance.CheckResponse(response.ErrorInfo, response.ErrorInfo?.SuccessMessage);
            });
        }
    }
}
