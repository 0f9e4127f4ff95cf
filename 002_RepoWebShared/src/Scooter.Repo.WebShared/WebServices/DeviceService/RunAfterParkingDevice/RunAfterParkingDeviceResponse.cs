/*
 * Response contract for running a parked device again, returning ErrorInfo and the device's
 * DeviceDto.
 */
using Scooter.Repo.WebShared.WebServices.Common;
using System.Runtime.Serialization;

namespace Scooter.Repo.WebShared.WebServices.DeviceService.RunAfterParkingDevice
{
    [DataContract]
    public class RunAfterParkingDeviceResponse
    {
        [DataMember]
        public ErrorInfo ErrorInfo { get; set; }

        [DataMember]
        public DeviceDto Device { get; set; }
    }
}
