/*
 * Login response returning ErrorInfo, the integer UserId and a UserLoginToken string.
 */
using Scooter.Repo.WebShared.WebServices.Common;
using System.Runtime.Serialization;

namespace Scooter.Repo.WebShared.WebServices.UserService
{
    [DataContract]
    public class LoginResponse
    {
        [DataMember]
        public ErrorInfo ErrorInfo { get; set; }

        [DataMember]
        public int UserId { get; set; }

        [DataMember]
        public string UserLoginToken { get; set; }
    }
}
