using Scooter.Repo.WebShared.WebServices.Common;
using System.Runtime.Serialization;

namespace Scooter.Repo.WebShared.WebServices.AdminService
{
    [DataContract]
    public class AdminGetRentalSummaryRequest
    {
        [DataMember]
        public int UserId { get; set; }

        [DataMember]
        public int DeviceId { get; set; }

        [DataMember]
        public LogedUser Identity { get; set; }
    }
}
