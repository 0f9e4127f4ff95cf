/*
 * Request body for fetching one device's details by its DeviceNumber, carrying the caller's
 * LogedUser as Identity.
 */
using Scooter.Repo.WebShared.WebServices.Common;
using System.Runtime.Serialization;

namespace Scooter.Repo.WebShared.WebServices.AdminService
{
    [DataContract]
    public class AdminGetDeviceInfoRequest
    {
        [DataMember]
        public string DeviceNumber { get; set; }

        [DataMember]
        public LogedUser Identity { get; set; }
    }
}
