/*
 * Response contract listing free devices as DeviceDto items with a Stamp and an integer Discount;
 * unlike the other responses here it reports failure through IsError and ErrorMessage, not
 * ErrorInfo.
 */
using Scooter.Repo.WebShared.WebServices.Common;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Scooter.Repo.WebShared.WebServices.PublicService
{
    [DataContract]
    public class GetAllFreeDevicesResponse
    {
        [DataMember]
        public DateTime Stamp { get; set; }

        [DataMember]
        public bool IsError { get; set; }

        [DataMember]
        public string ErrorMessage { get; set; }

        [DataMember]
        public int Discount { get; set; }

        [DataMember]
        public List<DeviceDto> Devices { get; set; }
    }
}
