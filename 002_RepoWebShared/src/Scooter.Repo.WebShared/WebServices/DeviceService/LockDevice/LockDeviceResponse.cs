/*
 * Reply to a lock request: ErrorInfo plus a DeviceDto; ErrorInfo is not preset and starts null.
 */
using Scooter.Repo.WebShared.WebServices.Common;
using System.Runtime.Serialization;

namespace Scooter.Repo.WebShared.WebServices.DeviceService.LockDevice
{
    [DataContract]
    public class LockDeviceResponse
    {
        [DataMember]
        public ErrorInfo ErrorInfo { get; set; }

        [DataMember]
        public DeviceDto Device { get; set; }
    }
}
