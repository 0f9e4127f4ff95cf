/*
 * Response contract for parking, returning an ErrorInfo outcome plus the DeviceDto of the device.
 */
using Scooter.Repo.WebShared.WebServices.Common;
using System.Runtime.Serialization;

namespace Scooter.Repo.WebShared.WebServices.DeviceService.ParkingDevice
{
    [DataContract]
    public class ParkingDeviceResponse
    {
        [DataMember]
        public ErrorInfo ErrorInfo { get; set; }

        [DataMember]
        public DeviceDto Device { get; set; }
    }
}
