/*
 * Request to look up one user by the Pesel value, carrying the caller's LogedUser as Identity.
 */
using Scooter.Repo.WebShared.WebServices.Common;
using System.Runtime.Serialization;

namespace Scooter.Repo.WebShared.WebServices.AdminService
{
    [DataContract]
    public class AdminGetUserInfoRequest
    {
        [DataMember]
        public string Pesel { get; set; }

        [DataMember]
        public LogedUser Identity { get; set; }
    }
}
