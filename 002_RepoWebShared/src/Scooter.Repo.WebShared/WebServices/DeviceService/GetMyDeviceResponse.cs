/*
 * Response contract returning an ErrorInfo together with a DeviceUsingDto for the device the user
 * is using.
 */
using Scooter.Repo.WebShared.WebServices.Common;
using System.Runtime.Serialization;

namespace Scooter.Repo.WebShared.WebServices.DeviceService
{
    [DataContract]
    public class GetMyDeviceResponse
    {
        [DataMember]
        public ErrorInfo ErrorInfo { get; set; }

        [DataMember]
        public DeviceUsingDto DeviceUsingDto { get; set; }
    }
}
