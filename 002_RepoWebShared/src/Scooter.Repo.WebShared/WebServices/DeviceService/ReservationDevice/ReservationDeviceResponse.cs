/*
 * Response contract for a reservation: ErrorInfo, the reserved DeviceDto and ReservationMinutes,
 * an int that stays 0 when not set.
 */
using Scooter.Repo.WebShared.WebServices.Common;
using System.Runtime.Serialization;

namespace Scooter.Repo.WebShared.WebServices.DeviceService.ReservationDevice
{
    [DataContract]
    public class ReservationDeviceResponse
    {
        [DataMember]
        public ErrorInfo ErrorInfo { get; set; }

        [DataMember]
        public DeviceDto Device { get; set; }

        [DataMember]
        public int ReservationMinutes { get; set; }
    }
}
