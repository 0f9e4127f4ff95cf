/*
 * Usage-history request; only the caller's LogedUser is sent, with no filter or paging.
 */
using Scooter.Repo.WebShared.WebServices.Common;
using System.Runtime.Serialization;

namespace Scooter.Repo.WebShared.WebServices.DeviceService.GetUserUsingHistory
{
    [DataContract]
    public class GetUserUsingHistoryRequest
    {
        [DataMember]
        public LogedUser LogedUser { get; set; }
    }
}
