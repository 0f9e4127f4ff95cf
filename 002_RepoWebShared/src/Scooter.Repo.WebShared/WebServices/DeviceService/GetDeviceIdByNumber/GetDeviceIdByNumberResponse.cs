/*
 * Reply carrying ErrorInfo and a nullable DeviceId, so readers check HasValue before using the id.
 */
using Scooter.Repo.WebShared.WebServices.Common;
using System.Runtime.Serialization;

namespace Scooter.Repo.WebShared.WebServices.DeviceService.GetDeviceIdByNumber
{
    [DataContract]
    public class GetDeviceIdByNumberResponse
    {
        [DataMember]
        public ErrorInfo ErrorInfo { get; set; }

        [DataMember]
        public int? DeviceId { get; set; }
    }
}
