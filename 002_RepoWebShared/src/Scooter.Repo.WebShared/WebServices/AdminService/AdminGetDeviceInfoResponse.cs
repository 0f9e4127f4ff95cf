/*
 * Reply to a single-device lookup, bundling DeviceDto data, an Area and a UserHistoryDto with
 * ErrorInfo, which stays null until the sender assigns it.
 */
using Scooter.Repo.WebShared.WebServices.Common;
using System.Runtime.Serialization;

namespace Scooter.Repo.WebShared.WebServices.AdminService
{
    [DataContract]
    public class AdminGetDeviceInfoResponse
    {
        [DataMember]
        public ErrorInfo ErrorInfo { get; set; }

        [DataMember]
        public DeviceDto Device { get; set; }

        [DataMember]
        public Area Area { get; set; }

        [DataMember]
        public UserHistoryDto UserHistoryDto { get; set; }
    }
}
