/*
 * Request for devices near a point given as non-nullable decimal Lat and Lon, so an omitted
 * coordinate arrives as 0.
 */
using Scooter.Repo.WebShared.WebServices.Common;
using System.Runtime.Serialization;

namespace Scooter.Repo.WebShared.WebServices.DeviceService.GetNearDevice
{
    [DataContract]
    public class GetNearDeviceRequest
    {
        [DataMember]
        public LogedUser LogedUser { get; set; }

        [DataMember]
        public decimal Lat { get; set; }

        [DataMember]
        public decimal Lon { get; set; }
    }
}
