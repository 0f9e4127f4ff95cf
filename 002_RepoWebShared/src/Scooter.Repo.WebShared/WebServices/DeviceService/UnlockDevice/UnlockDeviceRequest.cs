/*
 * Request contract pairing the logged-in user with the integer id of the device to unlock.
 */
using Scooter.Repo.WebShared.WebServices.Common;
using System.Runtime.Serialization;

namespace Scooter.Repo.WebShared.WebServices.DeviceService.UnlockDevice
{
    [DataContract]
    public class UnlockDeviceRequest
    {
        [DataMember]
        public LogedUser LogedUser { get; set; }

        [DataMember]
        public int DeviceId { get; set; }
    }
}
