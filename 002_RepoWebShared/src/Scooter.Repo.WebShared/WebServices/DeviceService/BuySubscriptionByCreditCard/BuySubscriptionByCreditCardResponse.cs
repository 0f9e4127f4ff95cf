/*
 * Response contract for the credit-card subscription purchase; its only member is ErrorInfo, which
 * the empty constructor leaves null until it is set.
 */
using Scooter.Repo.WebShared.WebServices.Common;
using System.Runtime.Serialization;

namespace Scooter.Repo.WebShared.WebServices.DeviceService.BuySubscriptionByCreditCard
{
    [DataContract]
    public class BuySubscriptionByCreditCardResponse
    {
        public BuySubscriptionByCreditCardResponse()
        {
        }

        [DataMember]
        public ErrorInfo ErrorInfo { get; set; }
    }
}
