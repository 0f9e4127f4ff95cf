/*
 * Request contract whose only member is the logged-in user asking for subscriptions.
 */
using System.Runtime.Serialization;
using Scooter.Repo.WebShared.WebServices.Common;

namespace Scooter.Repo.WebShared.WebServices.DeviceService.GetSubscriptions
{
    [DataContract]
    public class GetSubscriptionsRequest
    {
        [DataMember]
        public LogedUser LogedUser { get; set; }
    }
}
