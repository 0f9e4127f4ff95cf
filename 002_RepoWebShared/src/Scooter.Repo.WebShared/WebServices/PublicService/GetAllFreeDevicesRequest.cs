/*
 * Request contract for listing free devices, carrying a SecretHash, the user, a DeviceStruct and
 * nullable decimal Lat and Lon, so the position may be omitted.
 */
using Scooter.Repo.WebShared.WebServices.Common;
using System.Runtime.Serialization;

namespace Scooter.Repo.WebShared.WebServices.PublicService
{
    [DataContract]
    public class GetAllFreeDevicesRequest
    {
        [DataMember]
        public string SecretHash { get; set; }

        [DataMember]
        public LogedUser LogedUser { get; set; }

        [DataMember]
        public DeviceStruct DeviceStruct { get; set; }

        [DataMember]
        public decimal? Lat { get; set; }

        [DataMember]
        public decimal? Lon { get; set; }
    }
}
