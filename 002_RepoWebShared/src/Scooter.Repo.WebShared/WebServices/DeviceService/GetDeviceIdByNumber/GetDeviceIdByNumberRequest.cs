/*
 * Request to resolve a device's numeric id from its DeviceNumber, carrying the caller's LogedUser.
 */
using Scooter.Repo.WebShared.WebServices.Common;
using System.Runtime.Serialization;

namespace Scooter.Repo.WebShared.WebServices.DeviceService.GetDeviceIdByNumber
{
    [DataContract]
    public class GetDeviceIdByNumberRequest
    {
        [DataMember]
        public LogedUser LogedUser { get; set; }

        [DataMember]
        public string DeviceNumber { get; set; }
    }
}
