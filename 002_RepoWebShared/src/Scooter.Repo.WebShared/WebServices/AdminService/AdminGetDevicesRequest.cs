/*
 * Request for the device list; it carries only the caller's LogedUser as Identity, with no filter.
 */
using Scooter.Repo.WebShared.WebServices.Common;
using System.Runtime.Serialization;

namespace Scooter.Repo.WebShared.WebServices.AdminService
{
    [DataContract]
    public class AdminGetDevicesRequest
    {
        [DataMember]
        public LogedUser Identity { get; set; }
    }
}
