/*
 * Response contract for a subscription purchase that returns a Url string besides ErrorInfo; the
 * empty constructor sets neither, so both start as null.
 */
using Scooter.Repo.WebShared.WebServices.Common;
using System.Runtime.Serialization;

namespace Scooter.Repo.WebShared.WebServices.DeviceService.BuySubscriptionByCreditCard
{
    [DataContract]
    public class BuySubscriptionByPayOnlineResponse
    {
        public BuySubscriptionByPayOnlineResponse()
        {
        }

        [DataMember]
        public ErrorInfo ErrorInfo { get; set; }

        [DataMember]
        public string Url { get; set; }
    }
}
