/*
 * Response contract for the current subscription: its type, free minutes left today and a from/to
 * window, each nullable so it can be absent.
 */
using Scooter.Repo.WebShared.WebServices.Common;
using System;
using System.Runtime.Serialization;

namespace Scooter.Repo.WebShared.WebServices.DeviceService.GetCurrentSubscription
{
    [DataContract]
    public class GetCurrentSubscriptionResponse
    {
        public GetCurrentSubscriptionResponse()
        {
            // A constructed instance starts with a non-null ErrorInfo; DataContractSerializer
            // skips constructors when reading.
            ErrorInfo = new Common.ErrorInfo();
        }

        [DataMember]
        public ErrorInfo ErrorInfo { get; set; }

        [DataMember]
        public SubscriptionTypeDto Subscription { get; set; }

        [DataMember]
        public int? AvailableFreeMinutesThisDay { get; set; }

        [DataMember]
        public DateTime? FromStamp { get; set; }

        [DataMember]
        public DateTime? ToStamp { get; set; }
    }
}
