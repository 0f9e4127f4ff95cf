/*
 * Request contract pairing the logged-in user with the integer id of a parked device to run again.
 */
using Scooter.Repo.WebShared.WebServices.Common;
using System.Runtime.Serialization;

namespace Scooter.Repo.WebShared.WebServices.DeviceService.RunAfterParkingDevice
{
    [DataContract]
    public class RunAfterParkingDeviceRequest
    {
        [DataMember]
        public LogedUser LogedUser { get; set; }

        [DataMember]
        public int DeviceId { get; set; }
    }
}
