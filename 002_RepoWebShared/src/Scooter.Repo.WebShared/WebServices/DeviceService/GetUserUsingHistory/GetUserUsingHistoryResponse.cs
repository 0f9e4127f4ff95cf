/*
 * Two reply shapes, one for usage history and one for subscriptions, each pairing ErrorInfo with a
 * list.
 */
using Scooter.Repo.WebShared.WebServices.Common;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Scooter.Repo.WebShared.WebServices.DeviceService.GetUserUsingHistory
{
    [DataContract]
    public class GetUserUsingHistoryResponse
    {
        /// <summary>
        /// Presets ErrorInfo so a handler can set it directly; UserHistory stays null until filled.
        /// </summary>
        public GetUserUsingHistoryResponse()
        {
            ErrorInfo = new ErrorInfo();
        }

        [DataMember]
        public ErrorInfo ErrorInfo { get; set; }

        [DataMember]
        public List<UserHistoryDto> UserHistory { get; set; }
    }

    [DataContract]
    public class GetSubscriptionsResponse
    {
        /// <summary>
        /// Same pattern: ErrorInfo preset, Subscriptions left null.
        /// </summary>
        public GetSubscriptionsResponse()
        {
            ErrorInfo = new ErrorInfo();
        }

        [DataMember]
        public ErrorInfo ErrorInfo { get; set; }

        [DataMember]
        public List<SubscriptionTypeDto> Subscriptions { get; set; }
    }
}
