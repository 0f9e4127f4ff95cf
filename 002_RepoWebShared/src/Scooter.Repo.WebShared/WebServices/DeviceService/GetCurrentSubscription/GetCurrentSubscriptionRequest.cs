/*
 * Request contract whose only member is the logged-in user, whose current subscription is being
 * asked for.
 */
using System.Runtime.Serialization;
using Scooter.Repo.WebShared.WebServices.Common;

namespace Scooter.Repo.WebShared.WebServices.DeviceService.GetCurrentSubscription
{
    [DataContract]
    public class GetCurrentSubscriptionRequest
    {
        [DataMember]
        public LogedUser LogedUser { get; set; }
    }
}
