/*
 * Request contract pairing the logged-in user with the integer id of the device to reserve.
 */
using Scooter.Repo.WebShared.WebServices.Common;
using System.Runtime.Serialization;

namespace Scooter.Repo.WebShared.WebServices.DeviceService.ReservationDevice
{
    [DataContract]
    public class ReservationDeviceRequest
    {
        [DataMember]
        public LogedUser LogedUser { get; set; }

        [DataMember]
        public int DeviceId { get; set; }
    }
}
