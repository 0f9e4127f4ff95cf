/*
 * Response contract for unlocking, with the same three members as ReservationDeviceResponse:
 * ErrorInfo, DeviceDto and ReservationMinutes.
 */
using Scooter.Repo.WebShared.WebServices.Common;
using System.Runtime.Serialization;

namespace Scooter.Repo.WebShared.WebServices.DeviceService.UnlockDevice
{
    [DataContract]
    public class UnlockDeviceResponse
    {
        [DataMember]
        public ErrorInfo ErrorInfo { get; set; }

        [DataMember]
        public DeviceDto Device { get; set; }

        [DataMember]
        public int ReservationMinutes { get; set; }
    }
}
