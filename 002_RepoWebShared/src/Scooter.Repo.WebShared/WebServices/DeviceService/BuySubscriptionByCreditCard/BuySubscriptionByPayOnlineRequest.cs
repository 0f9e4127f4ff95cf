/*
 * Request contract carrying a logged-in user and a subscription type id; its members match
 * BuySubscriptionByCreditCardRequest one for one.
 */
using Scooter.Repo.WebShared.WebServices.Common;
using System.Runtime.Serialization;

namespace Scooter.Repo.WebShared.WebServices.DeviceService.BuySubscriptionByCreditCard
{
    [DataContract]
    public class BuySubscriptionByPayOnlineRequest
    {
        [DataMember]
        public LogedUser LogedUser { get; set; }

        [DataMember]
        public int SubscriptionTypeId { get; set; }
    }
}
