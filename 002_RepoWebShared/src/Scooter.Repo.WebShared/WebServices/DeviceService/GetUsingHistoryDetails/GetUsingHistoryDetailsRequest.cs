/*
 * Request for details of one use, identified by the integer DeviceUsingId, with the caller's
 * LogedUser.
 */
using Scooter.Repo.WebShared.WebServices.Common;
using System.Runtime.Serialization;

namespace Scooter.Repo.WebShared.WebServices.DeviceService.GetUsingHistoryDetails
{
    [DataContract]
    public class GetUsingHistoryDetailsRequest
    {
        [DataMember]
        public LogedUser LogedUser { get; set; }

        [DataMember]
        public int DeviceUsingId { get; set; }
    }
}
