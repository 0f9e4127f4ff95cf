/*
 * Request contract pairing the logged-in user with the integer id of the device to park.
 */
using Scooter.Repo.WebShared.WebServices.Common;
using System.Runtime.Serialization;

namespace Scooter.Repo.WebShared.WebServices.DeviceService.ParkingDevice
{
    [DataContract]
    public class ParkingDeviceRequest
    {
        [DataMember]
        public LogedUser LogedUser { get; set; }

        [DataMember]
        public int DeviceId { get; set; }
    }
}
